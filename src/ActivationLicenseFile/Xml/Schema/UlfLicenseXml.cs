namespace Unity.Licensing.EntitlementResolver.ActivationLicenseFile.Xml.Schema {
    using System.Xml.Serialization;
    using System;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.0.732.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute("root", Namespace="", AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute("root", Namespace="")]
    public class UlfLicenseXml {

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("TimeStamp")]
        public StringValue TimeStamp {
            get;

            set;
        }

        /// <remarks/>
        [System.ComponentModel.DataAnnotations.RequiredAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("License")]
        public License License {
            get;

            set;
        }
    }
}
