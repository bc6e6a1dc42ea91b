using System.IO;
using System.Security.Cryptography.X509Certificates;
using System.Xml;
using System.Xml.Serialization;
using Unity.Licensing.EntitlementResolver.License.Xml.Schema;
using Unity.Licensing.EntitlementResolver.Xml;

namespace Unity.Licensing.EntitlementResolver.License.Xml
{
    public static class LicenseXmlWriter
    {
        public static void WriteToStream(
            this Schema.License license,
            X509Certificate2 signingCertificate,
            Stream stream
        )
        {
            var root = new Root
            {
                License = license
            };

            var serializer = new XmlSerializer(typeof(Root));

            var xmlDoc = new XmlDocument();
            using (var memoryStream = new MemoryStream())
            {
                // serialize license into the xml document
                serializer.Serialize(memoryStream, root);
                memoryStream.Position = 0;
                xmlDoc.Load(memoryStream);
            }

            // create the Terms xml signature and apply it to the xml document
            xmlDoc.SignXml(signingCertificate, "Terms");

            var validator = new LicenseXmlSchemaValidator(signingCertificate);
            // Validation uses the signing certificate itself, so a document whose signature fails
            // to verify is never written.
            validator.ValidateSchema(xmlDoc);

            // save the xml document into the stream
            xmlDoc.Save(stream);
        }

        public static void WriteToStreamWithDelegation(
            this Schema.License license,
            X509Certificate2 signingCertificate,
            XmlElement signingDelegationXmlElement,
            XmlNode delegationSignature,
            Stream stream
        )
        {
            var root = new Root
            {
                License = license
            };

            var serializer = new XmlSerializer(typeof(Root));

            var xmlDoc = new XmlDocument();
            using (var memoryStream = new MemoryStream())
            {
                // serialize license into the xml document
                serializer.Serialize(memoryStream, root);
                memoryStream.Position = 0;
                xmlDoc.Load(memoryStream);
            }

            // create the Terms xml signature and apply it to the xml document
            xmlDoc.SignXml(signingCertificate, "Terms", includePublicKey: true);

            // Insert delegation tag after license, because of schema
            var delegationXmlElement = xmlDoc.ImportNode(signingDelegationXmlElement, true);
            // The delegation element must directly follow the first child of the root for the
            // schema to accept it.
            xmlDoc.DocumentElement.InsertAfter(delegationXmlElement, xmlDoc.DocumentElement.FirstChild);

            // Append signature after License, because of schema
            var signature = xmlDoc.ImportNode(delegationSignature, true);
            // The delegation signature goes last in the root element, after License, as the schema
            // requires.
            xmlDoc.DocumentElement.AppendChild(signature);

            var validator = new LicenseXmlSchemaValidator(signingCertificate);
            validator.ValidateSchema(xmlDoc);

            // save the xml document into the stream
            xmlDoc.Save(stream);
        }
    }
}
