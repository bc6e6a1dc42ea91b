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
    [System.Xml.Serialization.XmlTypeAttribute("RetrievalMethodType", Namespace="http://www.w3.org/2000/09/xmldsig#")]
    [System.Xml.Serialization.XmlRootAttribute("RetrievalMethod", Namespace="http://www.w3.org/2000/09/xmldsig#")]
    public class RetrievalMethodType {
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private System.Collections.ObjectModel.Collection<TransformType> _transforms;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute("Transforms")]
        [System.Xml.Serialization.XmlArrayItemAttribute("Transform", Namespace="http://www.w3.org/2000/09/xmldsig#")]
        public System.Collections.ObjectModel.Collection<TransformType> Transforms {
            get {
                return this._transforms;
            }
            private set {
                this._transforms = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TransformsSpecified {
            get {
                return (Transforms.Count != 0);
            }
        }

        /// <remarks/>
        public RetrievalMethodType() {
            this._transforms = new System.Collections.ObjectModel.Collection<TransformType>();
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute("URI")]
        public string URI {
            get;

            set;
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute("Type")]
        public string Type {
            get;

            set;
        }
    }
}
