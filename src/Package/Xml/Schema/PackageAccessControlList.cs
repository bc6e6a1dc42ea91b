namespace Unity.Licensing.EntitlementResolver.Package.Xml.Schema {
    using System.Xml.Serialization;
    using Unity.Licensing.EntitlementResolver.License.Xml.Schema;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.0.732.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute("RSAKeyValueType", Namespace="http://www.w3.org/2000/09/xmldsig#")]
    [System.Xml.Serialization.XmlRootAttribute("RSAKeyValue", Namespace="http://www.w3.org/2000/09/xmldsig#")]
    public class RSAKeyValueType {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Modulus", DataType="base64Binary")]
        [System.ComponentModel.DataAnnotations.Required()]
        public byte[] Modulus {
            get;
            set;
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Exponent", DataType="base64Binary")]
        [System.ComponentModel.DataAnnotations.Required()]
        public byte[] Exponent {
            get;
            set;
        }
    }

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
                return (this.Transforms.Count != 0);
            }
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
        
        public RetrievalMethodType() {
            this._transforms = new System.Collections.ObjectModel.Collection<TransformType>();
        }
    }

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
                return (this.X509IssuerSerial.Count != 0);
            }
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
                return (this.X509SKI.Count != 0);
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
                return (this.X509SubjectName.Count != 0);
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
                return (this.X509Certificate.Count != 0);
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
                return (this.X509CRL.Count != 0);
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
                return (this.Any.Count != 0);
            }
        }
        
        public X509DataType() {
            this._x509IssuerSerial = new System.Collections.ObjectModel.Collection<X509IssuerSerialType>();
            this._x509SKI = new System.Collections.ObjectModel.Collection<byte[]>();
            this._x509SubjectName = new System.Collections.ObjectModel.Collection<string>();
            this._x509Certificate = new System.Collections.ObjectModel.Collection<byte[]>();
            this._x509CRL = new System.Collections.ObjectModel.Collection<byte[]>();
            this._any = new System.Collections.ObjectModel.Collection<System.Xml.XmlElement>();
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.0.732.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute("X509IssuerSerialType", Namespace="http://www.w3.org/2000/09/xmldsig#")]
    public class X509IssuerSerialType {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("X509IssuerName")]
        [System.ComponentModel.DataAnnotations.Required()]
        public string X509IssuerName {
            get;
            set;
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("X509SerialNumber")]
        [System.ComponentModel.DataAnnotations.Required()]
        public string X509SerialNumber {
            get;
            set;
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.0.732.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute("PGPDataType", Namespace="http://www.w3.org/2000/09/xmldsig#")]
    [System.Xml.Serialization.XmlRootAttribute("PGPData", Namespace="http://www.w3.org/2000/09/xmldsig#")]
    public class PGPDataType {
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private System.Collections.ObjectModel.Collection<System.Xml.XmlElement> _any;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("PGPKeyID", DataType="base64Binary")]
        public byte[] PGPKeyID {
            get;
            set;
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("PGPKeyPacket", DataType="base64Binary")]
        public byte[] PGPKeyPacket {
            get;
            set;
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
                return (this.Any.Count != 0);
            }
        }
        
        public PGPDataType() {
            this._any = new System.Collections.ObjectModel.Collection<System.Xml.XmlElement>();
        }
    }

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
        [System.Xml.Serialization.XmlElementAttribute("Reference")]
        [System.ComponentModel.DataAnnotations.Required()]
        public System.Collections.ObjectModel.Collection<ReferenceType> Reference {
            get {
                return this._reference;
            }
            private set {
                this._reference = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute("Id")]
        public string Id {
            get;
            set;
        }
        
        public ManifestType() {
            this._reference = new System.Collections.ObjectModel.Collection<ReferenceType>();
        }
    }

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
        [System.Xml.Serialization.XmlElementAttribute("SignatureProperty")]
        [System.ComponentModel.DataAnnotations.Required()]
        public System.Collections.ObjectModel.Collection<SignaturePropertyType> SignatureProperty {
            get {
                return this._signatureProperty;
            }
            private set {
                this._signatureProperty = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute("Id")]
        public string Id {
            get;
            set;
        }
        
        public SignaturePropertiesType() {
            this._signatureProperty = new System.Collections.ObjectModel.Collection<SignaturePropertyType>();
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.0.732.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute("SignaturePropertyType", Namespace="http://www.w3.org/2000/09/xmldsig#")]
    [System.Xml.Serialization.XmlRootAttribute("SignatureProperty", Namespace="http://www.w3.org/2000/09/xmldsig#")]
    public class SignaturePropertyType {

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private System.Collections.ObjectModel.Collection<System.Xml.XmlElement> _any;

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
                return (this.Any.Count != 0);
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute("Target")]
        [System.ComponentModel.DataAnnotations.Required()]
        public string Target {
            get;
            set;
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute("Id")]
        public string Id {
            get;
            set;
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlTextAttribute()]
        public string[] Text {
            get;
            set;
        }
        
        public SignaturePropertyType() {
            this._any = new System.Collections.ObjectModel.Collection<System.Xml.XmlElement>();
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.0.732.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute("PackageAccessControlList", Namespace="")]
    public class PackageAccessControlList {
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private System.Collections.ObjectModel.Collection<Package> _licensedPackages;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private string _id = "Terms";
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute("LicensedPackages")]
        [System.Xml.Serialization.XmlArrayItemAttribute("Package")]
        [System.ComponentModel.DataAnnotations.Required()]
        public System.Collections.ObjectModel.Collection<Package> LicensedPackages {
            get {
                return this._licensedPackages;
            }
            private set {
                this._licensedPackages = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DataAnnotations.Required()]
        public string Id {
            get {
                return this._id;
            }
            set {
                this._id = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DataAnnotations.Required()]
        public string Version {
            get;
            set;
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="dateTime")]
        public System.DateTime Expiration {
            get;
            set;
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ExpirationSpecified {
            get;
            set;
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DataAnnotations.Required()]
        public ulong Revision {
            get;
            set;
        }
        
        public PackageAccessControlList() {
            this._licensedPackages = new System.Collections.ObjectModel.Collection<Package>();
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.0.732.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute("PackageAccessControlListLicensedPackages", Namespace="", AnonymousType=true)]
    public class PackageAccessControlListLicensedPackages {
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private System.Collections.ObjectModel.Collection<Package> _package;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Package")]
        public System.Collections.ObjectModel.Collection<Package> Package {
            get {
                return this._package;
            }
            private set {
                this._package = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PackageSpecified {
            get {
                return (this.Package.Count != 0);
            }
        }
        
        public PackageAccessControlListLicensedPackages() {
            this._package = new System.Collections.ObjectModel.Collection<Package>();
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.0.732.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="")]
    public class Package {

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DataAnnotations.Required()]
        public string Id {
            get;
            set;
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.0.732.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute("root", Namespace="", AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute("root", Namespace="")]
    public class Root {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("PackageAccessControlList")]
        [System.ComponentModel.DataAnnotations.Required()]
        public PackageAccessControlList PackageAccessControlList {
            get;
            set;
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Signature", Namespace="http://www.w3.org/2000/09/xmldsig#")]
        public SignatureType Signature {
            get;
            set;
        }
    }
}
