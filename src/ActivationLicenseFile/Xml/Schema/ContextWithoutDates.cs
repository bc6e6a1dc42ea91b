namespace Unity.Licensing.EntitlementResolver.ActivationLicenseFile.Xml.Schema {
    using System.Xml.Serialization;
    using System;
    using System.Collections.ObjectModel;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.0.732.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute("ContextWithoutDates", Namespace="")]
    public class ContextWithoutDates {

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private System.Collections.ObjectModel.Collection<Identifier> _identifiers;

        /// <remarks/>
        [System.ComponentModel.DataAnnotations.RequiredAttribute()]
        [System.Xml.Serialization.XmlArrayAttribute("Identifiers")]
        [System.Xml.Serialization.XmlArrayItemAttribute("Identifier")]
        public System.Collections.ObjectModel.Collection<Identifier> Identifiers {
            get {
                return this._identifiers;
            }
            private set {
                this._identifiers = value;
            }
        }
        
        /// <remarks/>
        public ContextWithoutDates() {
            this._identifiers = new System.Collections.ObjectModel.Collection<Identifier>();
        }
    }
}
