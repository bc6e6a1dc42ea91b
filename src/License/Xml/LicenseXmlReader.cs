/*
 * Provides two thin wrappers over a generic XmlReader, one producing the ULF model and one the
 * License model. Each binds a validator to the expected root element name. Read passes its
 * arguments straight through, requiring a signature and leaving schema validation off unless the
 * caller says otherwise.
 */
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Xml;
using Unity.Licensing.EntitlementResolver.ActivationLicenseFile.Xml.Schema;
using Unity.Licensing.EntitlementResolver.License.Xml.Schema;
using Unity.Licensing.EntitlementResolver.Xml;

namespace Unity.Licensing.EntitlementResolver.License.Xml
{
    public class UlfXmlReader
    {
        readonly XmlReader<UlfLicenseXml> m_Reader;

        public UlfXmlReader(UlfLicenseXmlSchemaValidator validator)
        {
            // Sets PreserveWhitespace, which the License reader below leaves unset.
            m_Reader = new XmlReader<UlfLicenseXml>(
                validator,
                "root")
            {
                PreserveWhitespace = true
            };
        }

        /// <inheritdoc cref="XmlReader{TModel}.Read"/>
        public UlfLicenseXml Read(Stream ulfStream, bool requireSignature = true, bool validateSchema = false)
        {
            return m_Reader.Read(ulfStream, requireSignature, validateSchema);
        }
    }

    public class LicenseXmlReader
    {
        readonly XmlReader<Schema.License> m_Reader;

        public LicenseXmlReader(LicenseXmlSchemaValidator validator)
        {
            m_Reader = new XmlReader<Schema.License>(validator, "License");
        }

        /// <inheritdoc cref="XmlReader{TModel}.Read"/>
        public Schema.License Read(Stream licenseStream, bool requireSignature = true, bool validateSchema = false)
        {
            return m_Reader.Read(licenseStream, requireSignature, validateSchema);
        }
    }
}
