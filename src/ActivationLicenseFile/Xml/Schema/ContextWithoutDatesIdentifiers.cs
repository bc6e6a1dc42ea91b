namespace Unity.Licensing.EntitlementResolver.ActivationLicenseFile.Xml.Schema {
    using System.Xml.Serialization;
    using System;
    using System.Collections.ObjectModel;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.0.732.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute("ContextWithoutDatesIdentifiers", Namespace="", AnonymousType=true)]
    public class ContextWithoutDatesIdentifiers {

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private System.Collections.ObjectModel.Collection<Identifier> _identifier;

        /// <remarks/>
        [System.ComponentModel.DataAnnotations.RequiredAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("Identifier")]
        public System.Collections.ObjectModel.Collection<Identifier> Identifier {
            get {
                return this._identifier;
            }
            private set {
                this._identifier = value;
            }
        }
        
        /// <remarks/>
        public ContextWithoutDatesIdentifiers() {
            this._identifier = new System.Collections.ObjectModel.Collection<Identifier>();
        }
    }
}
