namespace Unity.Licensing.EntitlementResolver.ActivationLicenseFile.Xml.Schema {
    using System.Xml.Serialization;
    using System;
    using System.Collections.ObjectModel;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.0.732.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute("X509DataType", Namespace="http://www.w3.org/2000/09/xmldsig#")]
    [System.Xml.Serialization.XmlRootAttribute("X509Data", Namespace="http://www.w3.org/2000/09/xmldsig#")]
    public class X509DataType {

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private System.Collections.ObjectModel.Collection<X509IssuerSerialType> _x509IssuerSerial;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private System.Collections.ObjectModel.Collection<byte[]> _x509SKI;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private System.Collections.ObjectModel.Collection<string> _x509SubjectName;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private System.Collections.ObjectModel.Collection<byte[]> _x509Certificate;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private System.Collections.ObjectModel.Collection<byte[]> _x509CRL;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private System.Collections.ObjectModel.Collection<System.Xml.XmlElement> _any;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("X509IssuerSerial")]
        public System.Collections.ObjectModel.Collection<X509IssuerSerialType> X509IssuerSerial {
            get {
                return this._x509IssuerSerial;
            }
            private set {
                this._x509IssuerSerial = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool X509IssuerSerialSpecified {
            get {
                return (X509IssuerSerial.Count != 0);
            }
        }
        
        /// <remarks/>
        public X509DataType() {
            this._x509IssuerSerial = new System.Collections.ObjectModel.Collection<X509IssuerSerialType>();
            this._x509SKI = new System.Collections.ObjectModel.Collection<byte[]>();
            this._x509SubjectName = new System.Collections.ObjectModel.Collection<string>();
            this._x509Certificate = new System.Collections.ObjectModel.Collection<byte[]>();
            this._x509CRL = new System.Collections.ObjectModel.Collection<byte[]>();
            this._any = new System.Collections.ObjectModel.Collection<System.Xml.XmlElement>();
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("X509SKI", DataType="base64Binary")]
        public System.Collections.ObjectModel.Collection<byte[]> X509SKI {
            get {
                return this._x509SKI;
            }
            private set {
                this._x509SKI = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool X509SKISpecified {
            get {
                return (X509SKI.Count != 0);
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("X509SubjectName")]
        public System.Collections.ObjectModel.Collection<string> X509SubjectName {
            get {
                return this._x509SubjectName;
            }
            private set {
                this._x509SubjectName = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool X509SubjectNameSpecified {
            get {
                return (X509SubjectName.Count != 0);
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("X509Certificate", DataType="base64Binary")]
        public System.Collections.ObjectModel.Collection<byte[]> X509Certificate {
            get {
                return this._x509Certificate;
            }
            private set {
                this._x509Certificate = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool X509CertificateSpecified {
            get {
                return (X509Certificate.Count != 0);
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("X509CRL", DataType="base64Binary")]
        public System.Collections.ObjectModel.Collection<byte[]> X509CRL {
            get {
                return this._x509CRL;
            }
            private set {
                this._x509CRL = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool X509CRLSpecified {
            get {
                return (X509CRL.Count != 0);
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAnyElementAttribute()]
        public System.Collections.ObjectModel.Collection<System.Xml.XmlElement> Any {
            get {
                return this._any;
            }
            private set {
                this._any = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool AnySpecified {
            get {
                return (Any.Count != 0);
            }
        }
    }
}
