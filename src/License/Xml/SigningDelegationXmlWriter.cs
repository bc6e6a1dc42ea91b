/*
 * Turns a delegation into a signed XML document and writes it to a stream. The delegation is
 * wrapped in a LicenseSigningDelegation, serialized to memory and reloaded as an XmlDocument. It
 * is then signed with a reference to delegation.Id and checked against the schemas by a validator
 * built from the same certificate. Only after that is it saved.
 */
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using System.Security.Cryptography.X509Certificates;
using Unity.Licensing.EntitlementResolver.Xml;
using Unity.Licensing.EntitlementResolver.License.Xml.Schema;

namespace Unity.Licensing.EntitlementResolver.License.Xml
{
    public static class SigningDelegationXmlWriter
    {
        public static void WriteToStream(this SigningDelegation delegation, X509Certificate2 signingCertificate, Stream stream)
        {
            var licenseSigningDelegation = new LicenseSigningDelegation {SigningDelegation = delegation};

            var delegationSerializer = new XmlSerializer(typeof(LicenseSigningDelegation));
            var delegationDocument = new XmlDocument();
            using (var delegationMemoryStream = new MemoryStream())
            {
                delegationSerializer.Serialize(delegationMemoryStream, licenseSigningDelegation);
                // Rewinding is needed because serialization leaves the position at the end, and
                // Load would otherwise find no content.
                delegationMemoryStream.Position = 0;
                delegationDocument.Load(delegationMemoryStream);
            }

            delegationDocument.SignXml(signingCertificate, delegation.Id, false);

            var xsdValidator = new SigningDelegationXmlSchemaValidator(signingCertificate);
            // Validation runs after signing, so the added signature element is part of what is
            // checked, and Save runs only once this call returns.
            xsdValidator.ValidateSchema(delegationDocument);
            delegationDocument.Save(stream);
        }
    }
}
