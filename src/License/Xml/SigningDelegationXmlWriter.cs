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
        /// <summary>
        /// Serializes, signs and schema-checks the delegation, then writes it to the stream.
        /// </summary>
        public static void WriteToStream(this Unity.Licensing.EntitlementResolver.License.Xml.Schema.SigningDelegation delegation, System.Security.Cryptography.X509Certificates.X509Certificate2 signingCertificate, System.IO.Stream stream)
        {
            // The serialized root is LicenseSigningDelegation, with the delegation nested inside
            // it.
            var licenseSigningDelegation = new Unity.Licensing.EntitlementResolver.License.Xml.Schema.LicenseSigningDelegation {SigningDelegation = delegation};

            var delegationSerializer = new System.Xml.Serialization.XmlSerializer(typeof(Unity.Licensing.EntitlementResolver.License.Xml.Schema.LicenseSigningDelegation));
            var delegationDocument = new System.Xml.XmlDocument();
            using (var delegationMemoryStream = new System.IO.MemoryStream())
            {
                // Serialize to memory and reload, so the signature is added to an XmlDocument in
                // place.
                delegationSerializer.Serialize(delegationMemoryStream, licenseSigningDelegation);
                delegationMemoryStream.Position = 0;
                delegationDocument.Load(delegationMemoryStream);
            }

            // The signature references delegation.Id, so Id must be set and must match the
            // element's Id attribute.
            delegationDocument.SignXml(signingCertificate, delegation.Id, false);

            // Validate after signing, so the added Signature element is checked too, before
            // anything reaches the stream.
            var xsdValidator = new SigningDelegationXmlSchemaValidator(signingCertificate);
            xsdValidator.ValidateSchema(delegationDocument);
            delegationDocument.Save(stream);
        }
    }
}
