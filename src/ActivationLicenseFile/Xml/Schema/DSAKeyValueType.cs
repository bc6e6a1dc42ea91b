namespace Unity.Licensing.EntitlementResolver.ActivationLicenseFile.Xml.Schema
{
    using System.Xml.Serialization;
    using System;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "2.0.732.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute("DSAKeyValueType", Namespace="http://www.w3.org/2000/09/xmldsig#")]
    [System.Xml.Serialization.XmlRootAttribute("DSAKeyValue", Namespace="http://www.w3.org/2000/09/xmldsig#")]
    public class DSAKeyValueType
    {

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("P", DataType="base64Binary")]
        public byte[] P
        {
            get;

            set;
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Q", DataType="base64Binary")]
        public byte[] Q
        {
            get;

            set;
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("G", DataType="base64Binary")]
        public byte[] G
        {
            get;

            set;
        }

        /// <remarks/>
        [System.ComponentModel.DataAnnotations.RequiredAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("Y", DataType="base64Binary")]
        public byte[] Y
        {
            get;

            set;
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("J", DataType="base64Binary")]
        public byte[] J
        {
            get;

            set;
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Seed", DataType="base64Binary")]
        public byte[] Seed
        {
            get;

            set;
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("PgenCounter", DataType="base64Binary")]
        public byte[] PgenCounter
        {
            get;

            set;
        }
    }
}
