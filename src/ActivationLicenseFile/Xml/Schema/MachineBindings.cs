namespace Unity.Licensing.EntitlementResolver.ActivationLicenseFile.Xml.Schema {
    using System.Xml.Serialization;
    using System;
    using System.Collections.ObjectModel;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.0.732.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute("MachineBindings", Namespace="")]
    public class MachineBindings {

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private System.Collections.ObjectModel.Collection<Binding> _binding;

        /// <remarks/>
        [System.ComponentModel.DataAnnotations.RequiredAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("Binding")]
        public System.Collections.ObjectModel.Collection<Binding> Binding {
            get {
                return this._binding;
            }
            private set {
                this._binding = value;
            }
        }
        
        /// <remarks/>
        public MachineBindings() {
            this._binding = new System.Collections.ObjectModel.Collection<Binding>();
        }
    }
}
