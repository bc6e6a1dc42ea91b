namespace Unity.Licensing.EntitlementResolver.ActivationLicenseFile.Xml.Schema {
    using System.Xml.Serialization;
    using System;
    using System.Collections.ObjectModel;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.0.732.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute("SignaturePropertiesType", Namespace="http://www.w3.org/2000/09/xmldsig#")]
    [System.Xml.Serialization.XmlRootAttribute("SignatureProperties", Namespace="http://www.w3.org/2000/09/xmldsig#")]
    public class SignaturePropertiesType {

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private System.Collections.ObjectModel.Collection<SignaturePropertyType> _signatureProperty;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute("Id")]
        public string Id {
            get;

            set;
        }

        /// <remarks/>
        [System.ComponentModel.DataAnnotations.RequiredAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("SignatureProperty")]
        public System.Collections.ObjectModel.Collection<SignaturePropertyType> SignatureProperty {
            get {
                return this._signatureProperty;
            }
            private set {
                this._signatureProperty = value;
            }
        }
        
        /// <remarks/>
        public SignaturePropertiesType() {
            this._signatureProperty = new System.Collections.ObjectModel.Collection<SignaturePropertyType>();
        }
    }
}
