namespace Unity.Licensing.EntitlementResolver.ActivationLicenseFile.Xml.Schema {
    using System.Xml.Serialization;
    using Unity.Licensing.EntitlementResolver.License.Xml.Schema;
    using System;
    using System.Collections.ObjectModel;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.0.732.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute("ManifestType", Namespace="http://www.w3.org/2000/09/xmldsig#")]
    [System.Xml.Serialization.XmlRootAttribute("Manifest", Namespace="http://www.w3.org/2000/09/xmldsig#")]
    public class ManifestType {

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private System.Collections.ObjectModel.Collection<ReferenceType> _reference;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute("Id")]
        public string Id {
            get;

            set;
        }

        /// <remarks/>
        [System.ComponentModel.DataAnnotations.RequiredAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("Reference")]
        public System.Collections.ObjectModel.Collection<ReferenceType> Reference {
            get {
                return this._reference;
            }
            private set {
                this._reference = value;
            }
        }
        
        /// <remarks/>
        public ManifestType() {
            this._reference = new System.Collections.ObjectModel.Collection<ReferenceType>();
        }
    }
}
