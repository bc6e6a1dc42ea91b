#pragma warning disable 1591
using System.Linq;
using Unity.Licensing.EntitlementResolver.ActivationLicenseFile.Xml.Schema;

namespace Unity.Licensing.EntitlementResolver.License.Xml.Schema
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.0.732.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute("SigningDelegation", Namespace = "", AnonymousType = false)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class SigningDelegation : ServerRegistrationRequest, IContextBoundData
    {
        [System.ComponentModel.DataAnnotations.RequiredAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("OrganizationId")]
        public string OrganizationId { get; set; }

        [System.ComponentModel.DataAnnotations.RequiredAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("DelegationStart", DataType = "dateTime")]
        public System.DateTime DelegationStart { get; set; }

        [System.ComponentModel.DataAnnotations.RequiredAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("DelegationEnd", DataType = "dateTime")]
        public System.DateTime DelegationEnd { get; set; }

        [System.ComponentModel.DataAnnotations.RequiredAttribute()]
        [System.Xml.Serialization.XmlAttributeAttribute("Id")]
        public string Id { get; set; }

        /// <summary>
        /// A unique identifier for xml signing delegation.  
        /// Cannot be empty or zero and should be unique within context of the organization.
        /// </summary>
        public string Identifier => Id;

        public System.Collections.Generic.IEnumerable<System.Collections.Generic.KeyValuePair<string, string>> RequiredContext =>
            Context.Identifiers.ToDictionary(
                x => x.Type,
                x => Unity.Licensing.Platform.CommonUtils.FormatXmlUnEscape(x.Id));

        public System.DateTime? ValidFrom => DelegationStart;

        public System.DateTime? ValidTo => DelegationEnd;

        // SigningDelegation file does not contain update date for now. License Server's update date server receipt is more appropriate when downloading the delegation file.
        public System.DateTime? UpdateDate { get; }
        public string Path { get; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.0.732.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute("SignedInfoType", Namespace = "http://www.w3.org/2000/09/xmldsig#", AnonymousType = false)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlRootAttribute("SignedInfo", Namespace = "http://www.w3.org/2000/09/xmldsig#")]
    public class SignedInfoType
    {
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private System.Collections.ObjectModel.Collection<ReferenceType> _reference;

        [System.ComponentModel.DataAnnotations.RequiredAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("CanonicalizationMethod")]
        public CanonicalizationMethodType CanonicalizationMethod { get; set; }

        [System.ComponentModel.DataAnnotations.RequiredAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("SignatureMethod")]
        public SignatureMethodType SignatureMethod { get; set; }

        [System.ComponentModel.DataAnnotations.RequiredAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("Reference")]
        public System.Collections.ObjectModel.Collection<ReferenceType> Reference {
            get => _reference;
            private set => _reference = value;
        }

        public SignedInfoType()
        {
            _reference = new System.Collections.ObjectModel.Collection<ReferenceType>();
        }

        [System.Xml.Serialization.XmlAttributeAttribute("Id")]
        public string Id { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.0.732.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute("SignatureType", Namespace = "http://www.w3.org/2000/09/xmldsig#", AnonymousType = false)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlRootAttribute("Signature", Namespace = "http://www.w3.org/2000/09/xmldsig#")]
    public class SignatureType
    {
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private System.Collections.ObjectModel.Collection<ObjectType> _object;

        [System.ComponentModel.DataAnnotations.RequiredAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("SignedInfo")]
        public SignedInfoType SignedInfo { get; set; }

        [System.ComponentModel.DataAnnotations.RequiredAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("SignatureValue")]
        public SignatureValueType SignatureValue { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("KeyInfo")]
        public KeyInfoType KeyInfo { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("Object")]
        public System.Collections.ObjectModel.Collection<ObjectType> Object {
            get => _object;
            private set => _object = value;
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ObjectSpecified {
            get => Object.Count != 0;
        }

        public SignatureType()
        {
            _object = new System.Collections.ObjectModel.Collection<ObjectType>();
        }

        [System.Xml.Serialization.XmlAttributeAttribute("Id")]
        public string Id { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.0.732.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute("CanonicalizationMethodType", Namespace = "http://www.w3.org/2000/09/xmldsig#", AnonymousType = false)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlRootAttribute("CanonicalizationMethod", Namespace = "http://www.w3.org/2000/09/xmldsig#")]
    public class CanonicalizationMethodType
    {
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private System.Collections.ObjectModel.Collection<System.Xml.XmlElement> _any;

        [System.ComponentModel.DataAnnotations.RequiredAttribute()]
        [System.Xml.Serialization.XmlAttributeAttribute("Algorithm")]
        public string Algorithm { get; set; }

        [System.Xml.Serialization.XmlAnyElementAttribute()]
        public System.Collections.ObjectModel.Collection<System.Xml.XmlElement> Any {
            get => _any;
            private set => _any = value;
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool AnySpecified {
            get => Any.Count != 0;
        }

        public CanonicalizationMethodType()
        {
            _any = new System.Collections.ObjectModel.Collection<System.Xml.XmlElement>();
        }

        [System.Xml.Serialization.XmlTextAttribute()]
        public string[] Text { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.0.732.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute("SignatureMethodType", Namespace = "http://www.w3.org/2000/09/xmldsig#", AnonymousType = false)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlRootAttribute("SignatureMethod", Namespace = "http://www.w3.org/2000/09/xmldsig#")]
    public class SignatureMethodType
    {
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private System.Collections.ObjectModel.Collection<System.Xml.XmlElement> _any;

        [System.Xml.Serialization.XmlElementAttribute("HMACOutputLength")]
        public string HMACOutputLength { get; set; }

        [System.ComponentModel.DataAnnotations.RequiredAttribute()]
        [System.Xml.Serialization.XmlAttributeAttribute("Algorithm")]
        public string Algorithm { get; set; }

        [System.Xml.Serialization.XmlAnyElementAttribute()]
        public System.Collections.ObjectModel.Collection<System.Xml.XmlElement> Any {
            get => _any;
            private set => _any = value;
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool AnySpecified {
            get => Any.Count != 0;
        }

        public SignatureMethodType()
        {
            _any = new System.Collections.ObjectModel.Collection<System.Xml.XmlElement>();
        }

        [System.Xml.Serialization.XmlTextAttribute()]
        public string[] Text { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.0.732.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute("ReferenceType", Namespace = "http://www.w3.org/2000/09/xmldsig#", AnonymousType = false)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlRootAttribute("Reference", Namespace = "http://www.w3.org/2000/09/xmldsig#")]
    public class ReferenceType
    {
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private System.Collections.ObjectModel.Collection<TransformType> _transforms;

        [System.Xml.Serialization.XmlArrayAttribute("Transforms")]
        [System.Xml.Serialization.XmlArrayItemAttribute("Transform", Namespace = "http://www.w3.org/2000/09/xmldsig#")]
        public System.Collections.ObjectModel.Collection<TransformType> Transforms {
            get => _transforms;
            private set => _transforms = value;
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TransformsSpecified {
            get => Transforms.Count != 0;
        }

        public ReferenceType()
        {
            _transforms = new System.Collections.ObjectModel.Collection<TransformType>();
        }

        [System.ComponentModel.DataAnnotations.RequiredAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("DigestMethod")]
        public DigestMethodType DigestMethod { get; set; }

        [System.ComponentModel.DataAnnotations.RequiredAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("DigestValue", DataType = "base64Binary")]
        public byte[] DigestValue { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute("Id")]
        public string Id { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute("URI")]
        public string URI { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute("Type")]
        public string Type { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.0.732.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute("TransformsType", Namespace = "http://www.w3.org/2000/09/xmldsig#", AnonymousType = false)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlRootAttribute("Transforms", Namespace = "http://www.w3.org/2000/09/xmldsig#")]
    public class TransformsType
    {
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private System.Collections.ObjectModel.Collection<TransformType> _transform;

        [System.ComponentModel.DataAnnotations.RequiredAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("Transform")]
        public System.Collections.ObjectModel.Collection<TransformType> Transform {
            get => _transform;
            private set => _transform = value;
        }

        public TransformsType()
        {
            _transform = new System.Collections.ObjectModel.Collection<TransformType>();
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.0.732.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute("TransformType", Namespace = "http://www.w3.org/2000/09/xmldsig#", AnonymousType = false)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlRootAttribute("Transform", Namespace = "http://www.w3.org/2000/09/xmldsig#")]
    public class TransformType
    {
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private System.Collections.ObjectModel.Collection<System.Xml.XmlElement> _any;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private System.Collections.ObjectModel.Collection<string> _xPath;

        [System.ComponentModel.DataAnnotations.RequiredAttribute()]
        [System.Xml.Serialization.XmlAttributeAttribute("Algorithm")]
        public string Algorithm { get; set; }

        [System.Xml.Serialization.XmlAnyElementAttribute()]
        public System.Collections.ObjectModel.Collection<System.Xml.XmlElement> Any {
            get => _any;
            private set => _any = value;
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool AnySpecified {
            get => Any.Count != 0;
        }

        public TransformType()
        {
            _any = new System.Collections.ObjectModel.Collection<System.Xml.XmlElement>();
            _xPath = new System.Collections.ObjectModel.Collection<string>();
        }

        [System.Xml.Serialization.XmlElementAttribute("XPath")]
        public System.Collections.ObjectModel.Collection<string> XPath {
            get => _xPath;
            private set => _xPath = value;
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool XPathSpecified {
            get => XPath.Count != 0;
        }

        [System.Xml.Serialization.XmlTextAttribute()]
        public string[] Text { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.0.732.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute("DigestMethodType", Namespace = "http://www.w3.org/2000/09/xmldsig#", AnonymousType = false)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlRootAttribute("DigestMethod", Namespace = "http://www.w3.org/2000/09/xmldsig#")]
    public class DigestMethodType
    {
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private System.Collections.ObjectModel.Collection<System.Xml.XmlElement> _any;

        [System.ComponentModel.DataAnnotations.RequiredAttribute()]
        [System.Xml.Serialization.XmlAttributeAttribute("Algorithm")]
        public string Algorithm { get; set; }

        [System.Xml.Serialization.XmlAnyElementAttribute()]
        public System.Collections.ObjectModel.Collection<System.Xml.XmlElement> Any {
            get => _any;
            private set => _any = value;
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool AnySpecified {
            get => Any.Count != 0;
        }

        public DigestMethodType()
        {
            _any = new System.Collections.ObjectModel.Collection<System.Xml.XmlElement>();
        }

        [System.Xml.Serialization.XmlTextAttribute()]
        public string[] Text { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.0.732.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute("SignatureValueType", Namespace = "http://www.w3.org/2000/09/xmldsig#", AnonymousType = false)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlRootAttribute("SignatureValue", Namespace = "http://www.w3.org/2000/09/xmldsig#")]
    public class SignatureValueType
    {
        [System.Xml.Serialization.XmlTextAttribute(DataType = "base64Binary")]
        public byte[] Value { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute("Id")]
        public string Id { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.0.732.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute("KeyInfoType", Namespace = "http://www.w3.org/2000/09/xmldsig#", AnonymousType = false)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlRootAttribute("KeyInfo", Namespace = "http://www.w3.org/2000/09/xmldsig#")]
    public class KeyInfoType
    {
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private System.Collections.ObjectModel.Collection<string> _keyName;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private System.Collections.ObjectModel.Collection<KeyValueType> _keyValue;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private System.Collections.ObjectModel.Collection<RetrievalMethodType> _retrievalMethod;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private System.Collections.ObjectModel.Collection<X509DataType> _x509Data;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private System.Collections.ObjectModel.Collection<PGPDataType> _pGPData;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private System.Collections.ObjectModel.Collection<SPKIDataType> _sPKIData;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private System.Collections.ObjectModel.Collection<string> _mgmtData;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private System.Collections.ObjectModel.Collection<System.Xml.XmlElement> _any;

        [System.Xml.Serialization.XmlElementAttribute("KeyName")]
        public System.Collections.ObjectModel.Collection<string> KeyName {
            get => _keyName;
            private set => _keyName = value;
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool KeyNameSpecified {
            get => KeyName.Count != 0;
        }

        public KeyInfoType()
        {
            _keyName = new System.Collections.ObjectModel.Collection<string>();
            _keyValue = new System.Collections.ObjectModel.Collection<KeyValueType>();
            _retrievalMethod = new System.Collections.ObjectModel.Collection<RetrievalMethodType>();
            _x509Data = new System.Collections.ObjectModel.Collection<X509DataType>();
            _pGPData = new System.Collections.ObjectModel.Collection<PGPDataType>();
            _sPKIData = new System.Collections.ObjectModel.Collection<SPKIDataType>();
            _mgmtData = new System.Collections.ObjectModel.Collection<string>();
            _any = new System.Collections.ObjectModel.Collection<System.Xml.XmlElement>();
        }

        [System.Xml.Serialization.XmlElementAttribute("KeyValue")]
        public System.Collections.ObjectModel.Collection<KeyValueType> KeyValue {
            get => _keyValue;
            private set => _keyValue = value;
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool KeyValueSpecified {
            get => KeyValue.Count != 0;
        }

        [System.Xml.Serialization.XmlElementAttribute("RetrievalMethod")]
        public System.Collections.ObjectModel.Collection<RetrievalMethodType> RetrievalMethod {
            get => _retrievalMethod;
            private set => _retrievalMethod = value;
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RetrievalMethodSpecified {
            get => RetrievalMethod.Count != 0;
        }

        [System.Xml.Serialization.XmlElementAttribute("X509Data")]
        public System.Collections.ObjectModel.Collection<X509DataType> X509Data {
            get => _x509Data;
            private set => _x509Data = value;
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool X509DataSpecified {
            get => X509Data.Count != 0;
        }

        [System.Xml.Serialization.XmlElementAttribute("PGPData")]
        public System.Collections.ObjectModel.Collection<PGPDataType> PGPData {
            get => _pGPData;
            private set => _pGPData = value;
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PGPDataSpecified {
            get => PGPData.Count != 0;
        }

        [System.Xml.Serialization.XmlElementAttribute("SPKIData")]
        public System.Collections.ObjectModel.Collection<SPKIDataType> SPKIData {
            get => _sPKIData;
            private set => _sPKIData = value;
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SPKIDataSpecified {
            get => SPKIData.Count != 0;
        }

        [System.Xml.Serialization.XmlElementAttribute("MgmtData")]
        public System.Collections.ObjectModel.Collection<string> MgmtData {
            get => _mgmtData;
            private set => _mgmtData = value;
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool MgmtDataSpecified {
            get => MgmtData.Count != 0;
        }

        [System.Xml.Serialization.XmlAnyElementAttribute()]
        public System.Collections.ObjectModel.Collection<System.Xml.XmlElement> Any {
            get => _any;
            private set => _any = value;
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool AnySpecified {
            get => Any.Count != 0;
        }

        [System.Xml.Serialization.XmlAttributeAttribute("Id")]
        public string Id { get; set; }

        [System.Xml.Serialization.XmlTextAttribute()]
        public string[] Text { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.0.732.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute("KeyValueType", Namespace = "http://www.w3.org/2000/09/xmldsig#", AnonymousType = false)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlRootAttribute("KeyValue", Namespace = "http://www.w3.org/2000/09/xmldsig#")]
    public class KeyValueType
    {
        [System.Xml.Serialization.XmlElementAttribute("DSAKeyValue")]
        public DSAKeyValueType DSAKeyValue { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("RSAKeyValue")]
        public RSAKeyValueType RSAKeyValue { get; set; }

        [System.Xml.Serialization.XmlAnyElementAttribute()]
        public System.Xml.XmlElement Any { get; set; }

        [System.Xml.Serialization.XmlTextAttribute()]
        public string[] Text { get; set; }
    }
}
#pragma warning restore 1591
