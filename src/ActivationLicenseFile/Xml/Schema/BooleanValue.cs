namespace Unity.Licensing.EntitlementResolver.ActivationLicenseFile.Xml.Schema {
    using System.Xml.Serialization;
    using System;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.0.732.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute("BooleanValue", Namespace="")]
    public class BooleanValue {

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute("Value")]
        public bool Value {
            get;

            set;
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ValueSpecified {
            get;

            set;
        }
    }
}
