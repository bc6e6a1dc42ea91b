/*
 * Tests signing delegations: documents signed by a trusted key that name a second public key
 * allowed to sign licences during a period. Delegation builds the schema object, Written signs it
 * into a stream, and Reader builds a reader whose validator checks signatures against a given
 * certificate. The tests read delegations back and treat them as context-bound data with a
 * validity window. They then sign licences with the delegated key while embedding the delegation
 * and its signature, and check whether UnityLicense accepts or refuses the result.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using System.Xml.Serialization;
using Unity.Licensing.EntitlementResolver.License;
using Unity.Licensing.EntitlementResolver.License.Xml;
using Unity.Licensing.EntitlementResolver.Xml;
using Xunit;
using static Unity.Licensing.EntitlementResolver.Tests.TestSupport;
using Schema = Unity.Licensing.EntitlementResolver.License.Xml.Schema;

namespace Unity.Licensing.EntitlementResolver.Tests
{
    public class SigningDelegationTests
    {
        /// <summary>
        /// Three independent key pairs: the trusted one signs delegations, the delegated one signs
        /// licences, and the other one plays the wrong signer or the wrong delegated key.
        /// </summary>
        private static readonly X509Certificate2 k_Trusted = CreateCertificate("CN=Trusted signer");
        private static readonly X509Certificate2 k_TrustedPublic = PublicPart(k_Trusted);
        private static readonly X509Certificate2 k_Delegated = CreateCertificate("CN=Delegated signer");
        private static readonly X509Certificate2 k_Other = CreateCertificate("CN=Other signer");

        private static readonly DateTime k_Start = new DateTime(2026, 1, 1, 0, 0, 0, DateTimeKind.Utc);
        /// <summary>
        /// The end date is relative to now, so delegations built with it have not ended while the
        /// tests run; the start is a fixed UTC instant.
        /// </summary>
        private static readonly DateTime k_End = DateTime.UtcNow.AddDays(30);

        private static Schema.SigningDelegation Delegation(X509Certificate2 delegatedCertificate, DateTime end)
        {
            var delegation = new Schema.SigningDelegation
            {
                Id = "delegation-1",
                OrganizationId = "org-1",
                DelegationStart = k_Start,
                DelegationEnd = end,
                DelegatedKey = delegatedCertificate.GetPublicKeyBase64(),
                Context = new Schema.Context()
            };
            // The raw Id keeps the escaped text; RequiredContext is expected to decode it to
            // "a<b".
            delegation.Context.Identifiers.Add(new Schema.Identifier { Type = "Machine.Id", Id = "a&lt;b" });
            return delegation;
        }

        private static MemoryStream Written(Schema.SigningDelegation delegation, X509Certificate2 signer)
        {
            var stream = new MemoryStream();
            // Signs with the given certificate, then rewinds so the stream can be read straight
            // back.
            delegation.WriteToStream(signer, stream);
            stream.Position = 0;
            return stream;
        }

        private static SigningDelegationXmlReader Reader(X509Certificate2 certificate)
        {
            return new SigningDelegationXmlReader(new SigningDelegationXmlSchemaValidator(certificate));
        }

        [Fact]
        public void DelegationDocumentsReadBackWithTheTrustedCertificateOnly()
        {
            // Each read gets its own freshly written stream.
            var read = Reader(k_TrustedPublic).ReadSigningDelegation(Written(Delegation(k_Delegated, k_End), k_Trusted));
            var data = Reader(k_TrustedPublic).ReadSigningDelegationData(Written(Delegation(k_Delegated, k_End), k_Trusted));

            foreach (var delegation in new[] { read, data.Delegation })
            {
                Assert.Equal(("delegation-1", "org-1", k_Start, k_End), (delegation.Id, delegation.OrganizationId, delegation.DelegationStart, delegation.DelegationEnd));
                Assert.Equal(k_Delegated.GetPublicKeyBase64(), delegation.DelegatedKey);
                Assert.Equal("a&lt;b", delegation.Context.Identifiers.Single().Id);
            }
            // ReadSigningDelegationData also returns the delegation element and its Signature
            // element, which LicenseSignedThroughDelegation embeds when signing a licence.
            Assert.Null(data.Error);
            Assert.Equal("SigningDelegation", data.SigningDelegationXmlElement.Name);
            Assert.Equal("Signature", data.Signature.Name);

            // A wrong certificate makes ReadSigningDelegation throw, while
            // ReadSigningDelegationData reports the problem in Error instead.
            Assert.Throws<InvalidDataException>(() => Reader(PublicPart(k_Other)).ReadSigningDelegation(Written(Delegation(k_Delegated, k_End), k_Trusted)));
            Assert.Equal("Found delegation with invalid signature", Reader(PublicPart(k_Other)).ReadSigningDelegationData(Written(Delegation(k_Delegated, k_End), k_Trusted)).Error);
            // Without a certificate, ReadSigningDelegation succeeds when requireSignature is
            // false, but ReadSigningDelegationData throws InvalidOperationException.
            Assert.Equal("org-1", Reader(null).ReadSigningDelegation(Written(Delegation(k_Delegated, k_End), k_Trusted), requireSignature: false).OrganizationId);
            Assert.Throws<InvalidOperationException>(() => Reader(null).ReadSigningDelegationData(Written(Delegation(k_Delegated, k_End), k_Trusted)));
        }

        [Fact]
        public void RegistrationRequestReadsBack()
        {
            var request = new Schema.ServerRegistrationRequest { Context = new Schema.Context(), DelegatedKey = "key-1" };
            request.Context.Identifiers.Add(new Schema.Identifier { Type = "Machine.Id", Id = "machine-1" });
            var stream = new MemoryStream();
            // The request is serialized unsigned, and Reader(null) reads it back without any
            // certificate.
            new XmlSerializer(typeof(Schema.ServerRegistrationRequest)).Serialize(stream, request);
            stream.Position = 0;

            var read = Reader(null).ReadRegistrationRequest(stream);

            Assert.Equal("key-1", read.DelegatedKey);
            Assert.Equal(("Machine.Id", "machine-1"), (read.Context.Identifiers.Single().Type, read.Context.Identifiers.Single().Id));
        }

        [Fact]
        public void DelegationIsContextBoundData()
        {
            IContextBoundData delegation = Delegation(k_Delegated, k_End);

            Assert.Equal(new Dictionary<string, string> { ["Machine.Id"] = "a<b" }, delegation.RequiredContext);
            Assert.Equal("delegation-1", delegation.Identifier);
            // The start instant itself is valid, and one second before the start or after the end
            // is not; a DateTime of Local kind throws ArgumentException.
            Assert.True(delegation.IsValidAt(k_Start));
            Assert.False(delegation.IsValidAt(k_End.AddSeconds(1)));
            Assert.False(delegation.IsValidAt(k_Start.AddSeconds(-1)));
            Assert.Throws<ArgumentException>(() => delegation.IsValidAt(DateTime.Now));
            // Context matching uses the decoded value, so the escaped form no longer matches.
            Assert.True(Validator(new Dictionary<string, string> { ["Machine.Id"] = "a<b" }).IsValidInContext(delegation));
            Assert.False(Validator(new Dictionary<string, string> { ["Machine.Id"] = "a&lt;b" }).IsValidInContext(delegation));
        }

        /// <summary>
        /// Reads the delegation back with the signer's certificate to obtain its element and
        /// signature, then signs a one-group licence with k_Delegated, embeds both, and returns the
        /// temp file path.
        /// </summary>
        private static string LicenseSignedThroughDelegation(Schema.SigningDelegation delegation, X509Certificate2 delegationSigner)
        {
            var data = Reader(PublicPart(delegationSigner)).ReadSigningDelegationData(Written(delegation, delegationSigner));
            var license = new Schema.License { LicenseType = Schema.LicenseType.Floating };
            license.EntitlementGroups.Add(XmlGroup("delegated-group", "machine-1", "com.unity.editor"));
            var path = Path.GetTempFileName();
            using var stream = File.Create(path);
            license.WriteToStreamWithDelegation(k_Delegated, data.SigningDelegationXmlElement, data.Signature, stream);
            return path;
        }

        [Fact]
        public void LicenseSignedThroughDelegationIsAcceptedWhereDelegationIsAllowed()
        {
            var path = LicenseSignedThroughDelegation(Delegation(k_Delegated, k_End), k_Trusted);

            Assert.Equal("delegated-group", UnityLicense.GetLicense(path, k_TrustedPublic).EntitlementGroups.Single().Identifier);
            // GetLicense accepts the delegated signature when the delegation checks out against
            // the trusted certificate, but GetEntitlementLicense refuses the same file.
            Assert.Throws<InvalidDataException>(() => UnityLicense.GetEntitlementLicense(path, k_TrustedPublic));
        }

        [Fact]
        public void LicenseSignedThroughBadDelegationIsRefused()
        {
            // Three failing cases: the delegation ended a minute ago, the delegation names
            // k_Other's key while the licence is signed by k_Delegated, and the delegation itself
            // is signed by k_Other instead of the trusted key.
            var expired = LicenseSignedThroughDelegation(Delegation(k_Delegated, DateTime.UtcNow.AddMinutes(-1)), k_Trusted);
            var otherKey = LicenseSignedThroughDelegation(Delegation(k_Other, k_End), k_Trusted);
            var untrusted = LicenseSignedThroughDelegation(Delegation(k_Delegated, k_End), k_Other);

            Assert.Contains("outside of delegation period", Assert.Throws<InvalidDataException>(() => UnityLicense.GetLicense(expired, k_TrustedPublic)).Message);
            Assert.Contains("does not match", Assert.Throws<InvalidDataException>(() => UnityLicense.GetLicense(otherKey, k_TrustedPublic)).Message);
            Assert.Contains("invalid signature", Assert.Throws<InvalidDataException>(() => UnityLicense.GetLicense(untrusted, k_TrustedPublic)).Message);
        }
    }
}
