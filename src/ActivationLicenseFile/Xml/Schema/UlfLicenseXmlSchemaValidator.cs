/*
 * Validates activation licence XML against the built-in ULF and XML signature schemas and finds
 * the License element that the signature refers to, using the base validator's trusted
 * certificate.
 */
using System.Xml;
using Unity.Licensing.EntitlementResolver.License.Xml.Schema;

namespace Unity.Licensing.EntitlementResolver.ActivationLicenseFile.Xml.Schema
{
    public class UlfLicenseXmlSchemaValidator : global::Unity.Licensing.EntitlementResolver.Xml.XmlSchemaValidator
    {
        public UlfLicenseXmlSchemaValidator(System.Security.Cryptography.X509Certificates.X509Certificate2 trustedCertificate)
            : base(trustedCertificate)
        {
            AddSchema(SchemaUtility.BuiltInUlfSchema);
            AddSchema(SchemaUtility.BuiltInXmlDsigSchema);
        }

        protected override string SignedTagName => "License";

        /// <summary>
        /// A ULF's License carries its reference id in a lowercase id attribute.
        /// </summary>
        protected override string GetSignatureReferenceId(XmlDocument xmlDoc)
        {
            // local-name() matches License under any namespace prefix; [@id] skips License
            // elements without the attribute.
            var node = xmlDoc.SelectSingleNode("//*[local-name()='" + SignedTagName + "'][@id]");
            // Gives null when no such element exists.
            return node?.Attributes?["id"].Value;
        }
    }
}
