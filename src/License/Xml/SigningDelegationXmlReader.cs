/*
 * Parses signing delegation and server registration request XML from streams. With
 * requireSignature false, ReadSigningDelegation only parses the SigningDelegation tag. Otherwise
 * it goes through ReadSigningDelegationData, which needs a validator holding a signing
 * certificate. That method schema-validates the document and then extracts the delegation with the
 * trusted certificate, and a reported Error becomes an InvalidDataException.
 */
using System.IO;
using System.Xml;
using Unity.Licensing.EntitlementResolver.Xml;
using Unity.Licensing.EntitlementResolver.License.Xml.Schema;
using System.Linq;

namespace Unity.Licensing.EntitlementResolver.License.Xml
{
    public class SigningDelegationXmlReader
    {
        private readonly SigningDelegationXmlSchemaValidator m_Validator;

        public SigningDelegationXmlReader(SigningDelegationXmlSchemaValidator validator)
        {
            m_Validator = validator;
        }

        public SigningDelegation ReadSigningDelegation(Stream delegationStream, bool requireSignature = true)
        {
            if (!requireSignature)
            {
                var delegationDocument = new XmlDocument {PreserveWhitespace = false};
                delegationDocument.Load(delegationStream);
                // Single throws unless the document holds exactly one SigningDelegation tag, e.g.
                // zero tags or two.
                return delegationDocument.ParseTag<SigningDelegation>("SigningDelegation").Single();
            }

            var data = ReadSigningDelegationData(delegationStream, requireSignature);
            if (data.Error != null)
                throw new InvalidDataException(data.Error);

            return data.Delegation;
        }

        public ServerRegistrationRequest ReadRegistrationRequest(Stream registrationRequestStream)
        {
            var registrationRequestDocument = new XmlDocument {PreserveWhitespace = false};
            registrationRequestDocument.Load(registrationRequestStream);
            return registrationRequestDocument.ParseTag<ServerRegistrationRequest>("ServerRegistrationRequest").Single();
        }

        public SigningDelegationData ReadSigningDelegationData(Stream delegationStream, bool requireSignature = true)
        {
            // Checked before the stream is read, so a misconfigured validator fails without
            // consuming the input.
            if(requireSignature && !m_Validator.CanValidateSignature)
                throw new System.InvalidOperationException("Incomplete configuration for the validator. Missing signing certificate");

            var delegationDocument = new XmlDocument {PreserveWhitespace = false};
            delegationDocument.Load(delegationStream);
            m_Validator.ValidateSchema(delegationDocument);
            // The boolean result is not used here; success or failure travels in data, whose Error
            // field callers inspect.
            delegationDocument.TryGetValidDelegation(m_Validator.TrustedCertificate, out var data);
            return data;
        }
    }
}
