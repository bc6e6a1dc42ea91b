using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography.X509Certificates;
using System.Xml;
using System.Xml.Schema;

namespace Unity.Licensing.EntitlementResolver.Xml
{
    /// <summary>
    /// Base class for each license format. Subclasses provide the signed tag name and can add model
    /// checks.
    /// </summary>
    public abstract class XmlSchemaValidator
    {
        private readonly List<XmlSchema> m_XmlSchemas = new List<XmlSchema>();
        
        protected abstract string SignedTagName { get; }
        
        internal X509Certificate2 TrustedCertificate { get; }
        
        protected XmlSchemaValidator(X509Certificate2 trustedCertificate)
        {
            TrustedCertificate = trustedCertificate;
            AllowDelegation = false;
        }
        
        public bool CanValidateSignature => TrustedCertificate != null;

        public bool AllowDelegation { get; set; }

        public void AddSchema(XmlSchema schema)
        {
            m_XmlSchemas.Add(schema);
        }

        /// <summary>
        /// The lock is static, so validation is serialized across all validator instances.
        /// </summary>
        private static object lockObj = new object();
        public void ValidateSchema(XmlDocument xmlDoc)
        {
            // Schemas are added to the document's own schema set on every call, so each document
            // must be freshly loaded.
            foreach (var schema in m_XmlSchemas)
            {
                xmlDoc.Schemas.Add(schema);
            }

            // If different XMLDocument instances are validated concurrently, the Validate method may throw an XSCompiler exception.
            // To prevent this, synchronize the validation using a lock.
            // https://docs.microsoft.com/en-us/dotnet/api/microsoft.visualstudio.xmleditor.xsdcompiler?view=visualstudiosdk-2017
            lock (lockObj)
            {
                // The first schema warning or error is thrown, which stops validation immediately.
                xmlDoc.Validate((sender, e) => { throw e.Exception; });
            }

            if (!TryValidateModel(xmlDoc, out var errorMessage))
            {
                throw new InvalidDataException(errorMessage);
            }
        }

        /// <summary>
        /// Allows for schema specific validation logic when validating a xml. The base implementation returns true (meaning no error)
        /// Override this method to customize the validation
        /// </summary>
        protected virtual bool TryValidateModel(XmlDocument xmlDoc, out string errorMessage)
        {
            errorMessage = null;
            return true;
        }

        /// <summary>
        /// Finds the first element, in any namespace, named SignedTagName that has an Id. Returns
        /// null if none exists, and that null is passed on as the reference id.
        /// </summary>
        protected virtual string GetSignatureReferenceId(XmlDocument xmlDoc)
        {
            var signedNode = xmlDoc.SelectSingleNode("//*[local-name()='" + SignedTagName + "'][@Id]");
            return signedNode?.Attributes?["Id"].Value;
        }

        public void ValidateSignature(XmlDocument xmlDoc)
        {
            if (xmlDoc == null)
            {
                throw new ArgumentNullException("xmlDoc");
            }
            XmlExtensions.ValidateSignature(xmlDoc, TrustedCertificate, AllowDelegation, GetSignatureReferenceId(xmlDoc));
        }
    }
}
