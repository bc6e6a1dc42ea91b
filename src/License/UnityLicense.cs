/*
 * Loads a signed license from a file or a stream and turns its parsed XML model into entitlement
 * groups and revocations. Both public constructors hand the stream to a LicenseXmlReader built
 * around the given certificate, and ParseLicense then fills the read-only properties. The internal
 * constructor skips reading and parses a model it is given. The file path and a last-update time
 * are stamped onto every entitlement group; the time is the file's write time, or the moment of
 * loading for streams and models. The static factories differ only in which certificate they pass
 * and whether delegation is allowed.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using Unity.Licensing.EntitlementResolver.License.Xml;
using Unity.Licensing.EntitlementResolver.License.Xml.Schema;
using Unity.Licensing.Platform;

namespace Unity.Licensing.EntitlementResolver.License
{
    public class UnityLicense
    {
        /// <summary>
        /// Passed to the schema validator as AllowDelegation. Among the factories, only GetLicense
        /// turns it on.
        /// </summary>
        private readonly bool m_AllowDelegation;
        private readonly DateTime m_LastUpdate;

        public UnityLicense(string licenseFilePath, X509Certificate2 certificate, bool allowDelegation = false)
        {
            m_AllowDelegation = allowDelegation;
            // Path is set before reading because ParseEntitlementGroups, which runs inside
            // ReadAndParseLicense, copies it into each group.
            Path = licenseFilePath ?? throw new ArgumentNullException(nameof(licenseFilePath));
            if (certificate == null)
            {
                throw new ArgumentNullException(nameof(certificate));
            }

            var fileInfo = new FileInfo(licenseFilePath);

            if (!fileInfo.Exists)
            {
                throw new FileNotFoundException("Couldn't find the license file", licenseFilePath);
            }

            using (var fileReadStream = new FileStream(licenseFilePath, FileMode.Open, FileAccess.Read))
            {
                fileReadStream.Position = 0;
                // Assigned before parsing because each entitlement group captures m_LastUpdate at
                // the moment it is built.
                m_LastUpdate = fileInfo.LastWriteTimeUtc;
                ReadAndParseLicense(fileReadStream, certificate);
            }
        }

        public UnityLicense(Stream licenseStream, X509Certificate2 certificate, bool allowDelegation = false)
        {
            if (licenseStream == null) throw new ArgumentNullException(nameof(licenseStream));
            if (certificate == null) throw new ArgumentNullException(nameof(certificate));
            
            m_AllowDelegation = allowDelegation;
            // A stream carries no write time, so the moment of loading is recorded. Path is never
            // assigned in this constructor, so every group built from the stream gets a null path.
            m_LastUpdate = DateTime.UtcNow;
            ReadAndParseLicense(licenseStream, certificate);
        }

        internal UnityLicense(License.Xml.Schema.License license, string filePath = "UnityEntitlementLicense.xml")
        {
            Path = filePath;
            m_LastUpdate = DateTime.UtcNow;
            ParseLicense(license);
        }

        public string Path { get; }
        public IEnumerable<UnityLicenseEntitlementGroup> EntitlementGroups { get; private set; }
        public IEnumerable<Revocation> Revocations { get; private set; }
        public LicenseType LicenseType { get; private set; }
        public string LeaseToken { get; private set; }

        private void ReadAndParseLicense(Stream licenseStream, X509Certificate2 certificate)
        {
            // Read is called with its defaults, which request a signature check against the
            // certificate and leave schema validation off.
            var reader = new LicenseXmlReader(new LicenseXmlSchemaValidator(certificate) {AllowDelegation = m_AllowDelegation});
            var license = reader.Read(licenseStream);
            ParseLicense(license);
        }

        private void ParseLicense(License.Xml.Schema.License license)
        {
            // A null or empty revocation list becomes an empty sequence, so consumers such as the
            // resolver can enumerate it without null checks.
            if (license.Revocations != null && license.Revocations.Any())
            {
                Revocations = license.Revocations.Select(x => new Revocation(x.Id, x.Reason));
            }
            else
            {
                Revocations = Enumerable.Empty<Revocation>();
            }

            if (license.EntitlementGroups != null && license.EntitlementGroups.Any())
            {
                EntitlementGroups = ParseEntitlementGroups(license);
            }
            else
            {
                EntitlementGroups = Enumerable.Empty<UnityLicenseEntitlementGroup>();
            }

            LicenseType = license.LicenseType;
            LeaseToken = license.LeaseToken;
        }

        public static UnityLicense GetServerLicense(string licenseFilePath, X509Certificate2 lsdCert)
        {
            return new UnityLicense(licenseFilePath, lsdCert);
        }

        public static UnityLicense GetEntitlementLicense(string licenseFilePath, X509Certificate2 unityPublicCert)
        {
            return new UnityLicense(licenseFilePath, unityPublicCert);
        }

        public static UnityLicense GetLicense(string licenseFilePath, X509Certificate2 lsdCert)
        {
            return new UnityLicense(licenseFilePath, lsdCert, allowDelegation: true);
        }

        [SuppressMessage("ReSharper", "PossibleMultipleEnumeration")]
        private IEnumerable<UnityLicenseEntitlementGroup> ParseEntitlementGroups(License.Xml.Schema.License license)
        {
            var entitlementGroups = new List<UnityLicenseEntitlementGroup>();
            foreach (var group in license.EntitlementGroups)
            {
                // ToDictionary throws if a group lists the same identifier type twice. Each id is
                // passed through FormatXmlUnEscape before it is stored.
                var requiredContext = group.Context.Identifiers.ToDictionary(x => x.Type, x => x.Id.FormatXmlUnEscape());
                // Select is lazy, so entitlements are converted again each time a group's
                // Entitlements are enumerated, including inside Equals.
                var entitlements = group.Entitlements.Select(x => x.ToEntitlement());

                // The license-level type and lease token are copied onto every group, so all
                // groups from one license share them.
                var eg = new UnityLicenseEntitlementGroup(Path, m_LastUpdate, group.Id, group.Context.StartDate, group.Context.EndDate, group.Context.UpdateDate, entitlements, requiredContext, license.LicenseType, group.Product, license.LeaseToken);
                entitlementGroups.Add(eg);
            }
            return entitlementGroups;
        }
    }
}
