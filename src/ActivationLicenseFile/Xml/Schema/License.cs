namespace Unity.Licensing.EntitlementResolver.ActivationLicenseFile.Xml.Schema {
    using System.Xml.Serialization;
    using System;
    using System.Collections.ObjectModel;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.0.732.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute("License", Namespace="")]
    public class License {

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private System.Collections.ObjectModel.Collection<Binding> _machineBindings;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private System.Collections.ObjectModel.Collection<IntValue> _features;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private System.Collections.ObjectModel.Collection<Entitlement> _entitlements;

        /// <remarks/>
        [System.ComponentModel.DataAnnotations.RequiredAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("MachineID")]
        public StringValue MachineID {
            get;

            set;
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Context")]
        public ContextWithoutDates Context {
            get;

            set;
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("UnityVersion")]
        public StringValue UnityVersion {
            get;

            set;
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("SerialHash")]
        public StringValue SerialHash {
            get;

            set;
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute("MachineBindings")]
        [System.Xml.Serialization.XmlArrayItemAttribute("Binding")]
        public System.Collections.ObjectModel.Collection<Binding> MachineBindings {
            get {
                return this._machineBindings;
            }
            private set {
                this._machineBindings = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool MachineBindingsSpecified {
            get {
                return (this.MachineBindings.Count != 0);
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute("Features")]
        [System.Xml.Serialization.XmlArrayItemAttribute("Feature")]
        public System.Collections.ObjectModel.Collection<IntValue> Features {
            get {
                return this._features;
            }
            private set {
                this._features = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool FeaturesSpecified {
            get {
                return (this.Features.Count != 0);
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("DeveloperData")]
        public StringValue DeveloperData {
            get;

            set;
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("SerialMasked")]
        public StringValue SerialMasked {
            get;

            set;
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("StartDate")]
        public StringValue StartDate {
            get;

            set;
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("StopDate")]
        public StringValue StopDate {
            get;

            set;
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("UpdateDate")]
        public StringValue UpdateDate {
            get;

            set;
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("InitialActivationDate")]
        public DateTimeValue InitialActivationDate {
            get;

            set;
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("LicenseVersion")]
        public StringValue LicenseVersion {
            get;

            set;
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("ClientProvidedVersion")]
        public StringValue ClientProvidedVersion {
            get;

            set;
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("AlwaysOnline")]
        public StringValue AlwaysOnline {
            get;

            set;
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute("Entitlements")]
        [System.Xml.Serialization.XmlArrayItemAttribute("Entitlement")]
        public System.Collections.ObjectModel.Collection<Entitlement> Entitlements {
            get {
                return this._entitlements;
            }
            private set {
                this._entitlements = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool EntitlementsSpecified {
            get {
                return (Entitlements.Count != 0);
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("NoHardwareCheck")]
        public BooleanValue NoHardwareCheck {
            get;

            set;
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute("id")]
        public string Id {
            get;

            set;
        }

        /// <remarks/>
        public License() {
            this._machineBindings = new System.Collections.ObjectModel.Collection<Binding>();
            this._features = new System.Collections.ObjectModel.Collection<IntValue>();
            this._entitlements = new System.Collections.ObjectModel.Collection<Entitlement>();
        }
    }
}
