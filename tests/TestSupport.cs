/*
 * Shared helpers for the test classes: throwaway RSA certificates and a ContextValidator fed from
 * a plain dictionary. They also build in-memory entitlement groups, XML schema groups, and signed
 * licence files at temp paths.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using Microsoft.Extensions.Logging.Abstractions;
using Unity.Licensing.EntitlementContext;
using Unity.Licensing.EntitlementResolver.License;
using Unity.Licensing.EntitlementResolver.License.Xml;
using Schema = Unity.Licensing.EntitlementResolver.License.Xml.Schema;

namespace Unity.Licensing.EntitlementResolver.Tests
{
    /// <summary>
    /// Exposes a dictionary as the machine context; a key missing from it is one the validator
    /// cannot supply.
    /// </summary>
    internal class DictionaryContextProvider : IContextProvider
    {
        private readonly Dictionary<string, string> m_Values;

        public DictionaryContextProvider(Dictionary<string, string> values)
        {
            // The dictionary is kept by reference, so later edits by the caller change what the
            // provider reports.
            m_Values = values;
        }

        public IEnumerable<string> Keys => m_Values.Keys;

        public bool TryGetValue(string key, out string value) => m_Values.TryGetValue(key, out value);
    }

    internal static class TestSupport
    {
        /// <summary>
        /// Self-signed 2048-bit RSA certificate with its private key, valid from one day ago until
        /// one day ahead, so tests run inside its validity.
        /// </summary>
        public static X509Certificate2 CreateCertificate(string name = "CN=Test signer")
        {
            using var rsa = RSA.Create(2048);
            var request = new CertificateRequest(name, rsa, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1);
            return request.CreateSelfSigned(DateTimeOffset.UtcNow.AddDays(-1), DateTimeOffset.UtcNow.AddDays(1));
        }

        public static X509Certificate2 PublicPart(X509Certificate2 certificate)
        {
            // Exporting as a plain certificate drops the private key, giving a verification-only
            // copy.
            return X509CertificateLoader.LoadCertificate(certificate.Export(X509ContentType.Cert));
        }

        public static ContextValidator Validator(Dictionary<string, string> context)
        {
            return new ContextValidator(NullLogger<ContextValidator>.Instance, new DictionaryContextProvider(context));
        }

        /// <summary>
        /// Every group is Assigned with product "Product" and no offline end date; a null
        /// requiredContext becomes an empty dictionary, so there are no bindings to check.
        /// </summary>
        public static UnityLicenseEntitlementGroup Group(string id, DateTime? validFrom, DateTime? validTo, Dictionary<string, string> requiredContext, params string[] entitlements)
        {
            var groupEntitlements = new List<Entitlement>();
            foreach (var entitlement in entitlements)
            {
                groupEntitlements.Add(new Entitlement(entitlement));
            }

            return new UnityLicenseEntitlementGroup(null, DateTime.UtcNow, id, validFrom, validTo, null, groupEntitlements,
                requiredContext ?? new Dictionary<string, string>(), Schema.LicenseType.Assigned, "Product", null);
        }

        /// <summary>
        /// Dates run from one day ago to ten days ahead so the group is current; it gets a single
        /// Machine.Id binding, and each entitlement gets count 1.
        /// </summary>
        public static Schema.EntitlementGroup XmlGroup(string id, string machineId, params string[] entitlements)
        {
            var group = new Schema.EntitlementGroup
            {
                Id = id,
                Product = "Product " + id,
                Context = new Schema.Context { StartDate = DateTime.UtcNow.AddDays(-1), EndDate = DateTime.UtcNow.AddDays(10) }
            };
            group.Context.Identifiers.Add(new Schema.Identifier { Type = "Machine.Id", Id = machineId });
            foreach (var entitlement in entitlements)
            {
                group.Entitlements.Add(new Schema.Entitlement { Id = entitlement, Count = "1" });
            }

            return group;
        }

        /// <summary>
        /// Writes to a new temp file and returns its path; the using declaration disposes the
        /// stream on return, so the file is complete before anyone reads it.
        /// </summary>
        public static string WriteLicense(Schema.License license, X509Certificate2 signingCertificate)
        {
            var path = Path.GetTempFileName();
            using var stream = File.Create(path);
            license.WriteToStream(signingCertificate, stream);
            return path;
        }
    }
}
