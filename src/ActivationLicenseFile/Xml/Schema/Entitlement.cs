namespace Unity.Licensing.EntitlementResolver.ActivationLicenseFile.Xml.Schema {
    using System.Xml.Serialization;
    using System;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.0.732.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute("Entitlement", Namespace="")]
    public class Entitlement {

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute("Ns")]
        public string Ns {
            get;

            set;
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute("Tag")]
        public string Tag {
            get;

            set;
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute("Type")]
        public string Type {
            get;

            set;
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute("ValidTo", DataType="dateTime")]
        public DateTime ValidToValue {
            get;

            set;
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ValidToValueSpecified {
            get;

            set;
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public Nullable<DateTime> ValidTo {
            get {
                if (this.ValidToValueSpecified) {
                    return this.ValidToValue;
                }
                return null;
            }
            set {
                this.ValidToValue = value.GetValueOrDefault();
                this.ValidToValueSpecified = value.HasValue;
            }
        }
    }
}
