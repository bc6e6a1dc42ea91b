#pragma warning disable 1591

namespace Unity.Licensing.EntitlementResolver.License.Xml.Schema
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.0.732.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute("root", Namespace = "", AnonymousType = true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlRootAttribute("root", Namespace = "")]
    public class Root
    {
        [System.ComponentModel.DataAnnotations.RequiredAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("License")]
        public License License { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.0.732.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute("License", Namespace = "", AnonymousType = false)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class License
    {
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private System.Collections.ObjectModel.Collection<EntitlementGroup> _entitlementGroups;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private System.Collections.ObjectModel.Collection<Revoke> _revocations;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private string _id = "Terms";

        [System.ComponentModel.DataAnnotations.RequiredAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("LicenseType")]
        public LicenseType LicenseType { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("LeaseToken")]
        public string LeaseToken { get; set; }

        [System.Xml.Serialization.XmlArrayAttribute("EntitlementGroups")]
        [System.Xml.Serialization.XmlArrayItemAttribute("EntitlementGroup")]
        public System.Collections.ObjectModel.Collection<EntitlementGroup> EntitlementGroups {
            get => _entitlementGroups;
            private set => _entitlementGroups = value;
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool EntitlementGroupsSpecified {
            get => EntitlementGroups.Count != 0;
        }

        [System.Xml.Serialization.XmlArrayAttribute("Revocations")]
        [System.Xml.Serialization.XmlArrayItemAttribute("Revoke")]
        public System.Collections.ObjectModel.Collection<Revoke> Revocations {
            get => _revocations;
            private set => _revocations = value;
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RevocationsSpecified {
            get => Revocations.Count != 0;
        }

        public License()
        {
            _entitlementGroups = new System.Collections.ObjectModel.Collection<EntitlementGroup>();
            _revocations = new System.Collections.ObjectModel.Collection<Revoke>();
        }

        [System.ComponentModel.DataAnnotations.RequiredAttribute()]
        [System.Xml.Serialization.XmlAttributeAttribute("Id")]
        public string Id {
            get => _id;
            set => _id = value;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.0.732.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute("LicenseType", Namespace = "")]
    public enum LicenseType
    {
        [System.Xml.Serialization.XmlEnumAttribute("ULF")]
        ULF,

        [System.Xml.Serialization.XmlEnumAttribute("Assigned")]
        Assigned,

        [System.Xml.Serialization.XmlEnumAttribute("Floating")]
        Floating,

        [System.Xml.Serialization.XmlEnumAttribute("Borrow")]
        Borrow,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.0.732.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute("EntitlementGroup", Namespace = "", AnonymousType = false)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class EntitlementGroup
    {
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private System.Collections.ObjectModel.Collection<Entitlement> _entitlements;

        [System.Xml.Serialization.XmlElementAttribute("Product")]
        public string Product { get; set; }

        [System.ComponentModel.DataAnnotations.RequiredAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("Context")]
        public Context Context { get; set; }

        [System.ComponentModel.DataAnnotations.RequiredAttribute()]
        [System.Xml.Serialization.XmlArrayAttribute("Entitlements")]
        [System.Xml.Serialization.XmlArrayItemAttribute("Entitlement")]
        public System.Collections.ObjectModel.Collection<Entitlement> Entitlements {
            get => _entitlements;
            private set => _entitlements = value;
        }

        public EntitlementGroup()
        {
            _entitlements = new System.Collections.ObjectModel.Collection<Entitlement>();
        }

        [System.ComponentModel.DataAnnotations.RequiredAttribute()]
        [System.Xml.Serialization.XmlAttributeAttribute("Id")]
        public string Id { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.0.732.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute("Context", Namespace = "", AnonymousType = false)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class Context
    {
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private System.Collections.ObjectModel.Collection<Identifier> _identifiers;

        [System.ComponentModel.DataAnnotations.RequiredAttribute()]
        [System.Xml.Serialization.XmlArrayAttribute("Identifiers")]
        [System.Xml.Serialization.XmlArrayItemAttribute("Identifier")]
        public System.Collections.ObjectModel.Collection<Identifier> Identifiers {
            get => _identifiers;
            private set => _identifiers = value;
        }

        public Context()
        {
            _identifiers = new System.Collections.ObjectModel.Collection<Identifier>();
        }

        [System.Xml.Serialization.XmlElementAttribute("StartDate", DataType = "dateTime")]
        public System.DateTime StartDateValue { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool StartDateValueSpecified { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public System.Nullable<System.DateTime> StartDate {
            get => StartDateValueSpecified ? StartDateValue : null;
            set
            {
                StartDateValue = value.GetValueOrDefault();
                StartDateValueSpecified = value.HasValue;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("EndDate", DataType = "dateTime")]
        public System.DateTime EndDateValue { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool EndDateValueSpecified { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public System.Nullable<System.DateTime> EndDate {
            get => EndDateValueSpecified ? EndDateValue : null;
            set
            {
                EndDateValue = value.GetValueOrDefault();
                EndDateValueSpecified = value.HasValue;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("UpdateDate", DataType = "dateTime")]
        public System.DateTime UpdateDateValue { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool UpdateDateValueSpecified { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public System.Nullable<System.DateTime> UpdateDate {
            get => UpdateDateValueSpecified ? UpdateDateValue : null;
            set
            {
                UpdateDateValue = value.GetValueOrDefault();
                UpdateDateValueSpecified = value.HasValue;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.0.732.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute("Identifier", Namespace = "", AnonymousType = false)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class Identifier
    {
        [System.ComponentModel.DataAnnotations.RequiredAttribute()]
        [System.Xml.Serialization.XmlAttributeAttribute("Type")]
        public string Type { get; set; }

        [System.ComponentModel.DataAnnotations.RequiredAttribute()]
        [System.Xml.Serialization.XmlAttributeAttribute("Id")]
        public string Id { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.0.732.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute("Entitlement", Namespace = "", AnonymousType = false)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class Entitlement
    {
        [System.Xml.Serialization.XmlAnyElementAttribute()]
        public System.Xml.XmlElement Any { get; set; }

        [System.ComponentModel.DataAnnotations.RequiredAttribute()]
        [System.Xml.Serialization.XmlAttributeAttribute("Id")]
        public string Id { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute("Count")]
        public string Count { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.0.732.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute("Revoke", Namespace = "", AnonymousType = false)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class Revoke
    {
        [System.ComponentModel.DataAnnotations.RequiredAttribute()]
        [System.Xml.Serialization.XmlAttributeAttribute("Id")]
        public string Id { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute("Reason")]
        public string Reason { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.0.732.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute("ServerRegistrationRequest", Namespace = "", AnonymousType = false)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class ServerRegistrationRequest
    {
        [System.ComponentModel.DataAnnotations.RequiredAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("Context")]
        public Context Context { get; set; }

        [System.ComponentModel.DataAnnotations.RequiredAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("DelegatedKey")]
        public string DelegatedKey { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.0.732.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute("LicenseSigningDelegation", Namespace = "", AnonymousType = true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlRootAttribute("LicenseSigningDelegation", Namespace = "")]
    public class LicenseSigningDelegation
    {
        [System.ComponentModel.DataAnnotations.RequiredAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("SigningDelegation")]
        public SigningDelegation SigningDelegation { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.0.732.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute("ObjectType", Namespace = "http://www.w3.org/2000/09/xmldsig#", AnonymousType = false)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlRootAttribute("Object", Namespace = "http://www.w3.org/2000/09/xmldsig#")]
    public class ObjectType
    {
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private System.Collections.ObjectModel.Collection<System.Xml.XmlElement> _any;

        [System.Xml.Serialization.XmlAnyElementAttribute()]
        public System.Collections.ObjectModel.Collection<System.Xml.XmlElement> Any {
            get => _any;
            private set => _any = value;
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool AnySpecified {
            get => Any.Count != 0;
        }

        public ObjectType()
        {
            _any = new System.Collections.ObjectModel.Collection<System.Xml.XmlElement>();
        }

        [System.Xml.Serialization.XmlAttributeAttribute("Id")]
        public string Id { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute("MimeType")]
        public string MimeType { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute("Encoding")]
        public string Encoding { get; set; }

        [System.Xml.Serialization.XmlTextAttribute()]
        public string[] Text { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.0.732.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute("SPKIDataType", Namespace = "http://www.w3.org/2000/09/xmldsig#", AnonymousType = false)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlRootAttribute("SPKIData", Namespace = "http://www.w3.org/2000/09/xmldsig#")]
    public class SPKIDataType
    {
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private System.Collections.ObjectModel.Collection<byte[]> _sPKISexp;

        [System.ComponentModel.DataAnnotations.RequiredAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("SPKISexp", DataType = "base64Binary")]
        public System.Collections.ObjectModel.Collection<byte[]> SPKISexp {
            get => _sPKISexp;
            private set => _sPKISexp = value;
        }

        public SPKIDataType()
        {
            _sPKISexp = new System.Collections.ObjectModel.Collection<byte[]>();
        }
    }
}
#pragma warning restore 1591
