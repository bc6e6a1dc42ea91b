/*
 * Generic reader that loads an XML stream, optionally validates it against a schema, checks its
 * signature through the supplied XmlSchemaValidator, and then deserializes the single element
 * named by the tag into T.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml;

namespace Unity.Licensing.EntitlementResolver.Xml
{
    public class XmlReader<T> where T : class
    {
        private readonly XmlSchemaValidator m_Validator;
        private readonly string m_XmlTagName;

        public XmlReader(XmlSchemaValidator validator, string xmlTagName)
        {
            m_XmlTagName = xmlTagName;
            m_Validator = validator;
            PreserveWhitespace = false;
        }
        
        public bool PreserveWhitespace { get; set; }

        public T Read(Stream stream, bool requireSignature, bool validateSchema)
        {
            // Checked before loading, so a validator without a certificate fails fast when a
            // signature is required.
            if (requireSignature && !m_Validator.CanValidateSignature)
            {
                throw new InvalidOperationException("Incomplete configuration for the validator. Missing signing certificate");
            }

            // PreserveWhitespace must be set before Load, because it controls how the text is
            // parsed.
            var xmlDoc = new XmlDocument {PreserveWhitespace = PreserveWhitespace};
            xmlDoc.Load(stream);

            if (validateSchema)
            {
                m_Validator.ValidateSchema(xmlDoc);
            }

            if (requireSignature && !xmlDoc.HasSignatureElement())
            {
                throw new InvalidOperationException("Missing Signature node");
            }

            if (requireSignature)
            {
                m_Validator.ValidateSignature(xmlDoc);
            }

            // Single throws unless exactly one element carries the tag.
            return xmlDoc.ParseTag<T>(m_XmlTagName).Single();
        }
    }
}
