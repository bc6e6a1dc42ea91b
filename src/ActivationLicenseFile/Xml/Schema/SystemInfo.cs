namespace Unity.Licensing.EntitlementResolver.ActivationLicenseFile.Xml.Schema {
    using System.Xml.Serialization;
    using System;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.0.732.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute("SystemInfo", Namespace="")]
    public class SystemInfo {

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("IsoCode")]
        public string IsoCode {
            get;

            set;
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("UserName")]
        public string UserName {
            get;

            set;
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("OperatingSystem")]
        public string OperatingSystem {
            get;

            set;
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("OperatingSystemNumeric")]
        public string OperatingSystemNumeric {
            get;

            set;
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("ProcessorType")]
        public string ProcessorType {
            get;

            set;
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("ProcessorCount")]
        public string ProcessorCount {
            get;

            set;
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("PhysicalMemoryMB")]
        public string PhysicalMemoryMB {
            get;

            set;
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("ComputerName")]
        public string ComputerName {
            get;

            set;
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("ComputerModel")]
        public string ComputerModel {
            get;

            set;
        }

        /// <remarks/>
        [System.ComponentModel.DataAnnotations.RequiredAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("ProductName")]
        public string ProductName {
            get;

            set;
        }

        /// <remarks/>
        [System.ComponentModel.DataAnnotations.RequiredAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("ProductVersion")]
        public string ProductVersion {
            get;

            set;
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("UnityVersion")]
        public string UnityVersion {
            get;

            set;
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("SupportedLicenseVersion")]
        public string SupportedLicenseVersion {
            get;

            set;
        }
    }
}
