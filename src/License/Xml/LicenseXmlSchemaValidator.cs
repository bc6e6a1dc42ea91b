using System.Linq;
using System.Security.Cryptography.X509Certificates;
using System.Xml;
using System.Xml.Schema;
using Unity.Licensing.EntitlementResolver.License.Xml.Schema;
using Unity.Licensing.EntitlementResolver.Xml;

namespace Unity.Licensing.EntitlementResolver.License.Xml
{
    public class LicenseXmlSchemaValidator : global::Unity.Licensing.EntitlementResolver.Xml.XmlSchemaValidator
    {
        public LicenseXmlSchemaValidator(X509Certificate2 trustedCertificate)
            : base(trustedCertificate)
        {
            AddSchema(SchemaUtility.BuiltInEntitlementsSchema);
            AddSchema(SchemaUtility.BuiltInXmlDsigSchema);
        }

        protected override string SignedTagName => "License";

        // Ensure that the License tag must either contain EntitlementGroup or Revocation tags
        // Note: Since both EntitlementGroup and Revocation tags are optional, a license does not have to contain any of them to be valid.
        protected override bool TryValidateModel(XmlDocument xmlDoc, out string errorMessage)
        {
            XmlElement node;
            try
            {
                // Single throws when zero or several License elements exist, which is reported as
                // a validation failure.
                node = xmlDoc.GetElementsByTagName("License")
                    .Cast<XmlElement>()
                    .Single();
            }
            catch (System.InvalidOperationException e)
            {
                errorMessage = $"An error occurred while parsing the License tag: {e.Message}";
                return false;
            }

            var containsRevocationsTag = false;
            var containsEntitlementGroupsTag = false;

            // Only one of the two tags EntitlementGroup or Revocation must be available
            // Both can occur multiple times.
            foreach (XmlNode element in node.ChildNodes)
            {
                // The loop stops at the first recognised tag, so only the earliest Revocations
                // element has its emptiness checked.
                if (containsRevocationsTag || containsEntitlementGroupsTag) break;
                if (element.Name == "EntitlementGroups")
                {
                    containsEntitlementGroupsTag = true;
                }

                if (element.Name == "Revocations")
                {
                    containsRevocationsTag = true;
                    // An empty Revocations element throws instead of returning false, so callers
                    // get an exception rather than an error message.
                    if (element.ChildNodes.Count == 0)
                    {
                        throw new XmlSchemaValidationException("The element 'Revocations' has incomplete content. List of possible elements expected: 'Revoke'.");
                    }
                }
            }

            if (!containsRevocationsTag && !containsEntitlementGroupsTag)
            {
                errorMessage = "License must contain at least one EntitlementGroup or one Revocation.";
                return false;
            }

            errorMessage = null;
            return true;
        }
    }
}
