/*
 * Validates signing delegation documents against the entitlements and XML-DSig schemas it
 * registers with the base validator. SignedTagName tells the base which element is signed.
 * TryValidateModel requires exactly one SigningDelegation element.
 */
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using System.Xml;
using Unity.Licensing.EntitlementResolver.License.Xml.Schema;
using Unity.Licensing.EntitlementResolver.Xml;

namespace Unity.Licensing.EntitlementResolver.License.Xml
{
    public class SigningDelegationXmlSchemaValidator : XmlSchemaValidator
    {
        protected override string SignedTagName => "SigningDelegation";

        public SigningDelegationXmlSchemaValidator(X509Certificate2 trustedCertificate) : base(trustedCertificate)
        {
            AddSchema(SchemaUtility.BuiltInEntitlementsSchema);
            AddSchema(SchemaUtility.BuiltInXmlDsigSchema);
        }

        protected override bool TryValidateModel(XmlDocument xmlDoc, out string errorMessage)
        {
            try
            {
                // Single throws InvalidOperationException on zero or several matches, and the
                // catch turns that into an error message and a false result.
                xmlDoc.GetElementsByTagName("SigningDelegation").Cast<XmlElement>().Single();
            }
            catch (System.InvalidOperationException e)
            {
                errorMessage = $"XML tag parsing failed: SigningDelegation ({e.Message})";
                return false;
            }

            errorMessage = null;
            return true;
        }
    }
}
