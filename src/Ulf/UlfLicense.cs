/*
 * Builds a read-only view of a ULF license from its deserialized XML. The static Parse opens a
 * file, has UlfXmlReader read it with a required signature and no schema validation, and passes
 * the result to the constructor. The constructor copies serial values, dates, feature flags and
 * entitlements, and fills the machine-binding table, throwing if the XML has none. IsPersonalUlf
 * and FeatureMap interpret flags through the UlfLicenseFeatures enum, and IsInGracePeriod compares
 * the stop date with the current UTC time.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using Unity.Licensing.EntitlementResolver.ActivationLicenseFile.Xml.Schema;
using Unity.Licensing.EntitlementResolver.License.Xml;
using Unity.Licensing.Platform.FileSystem;

namespace Unity.Licensing.EntitlementResolver.Ulf
{
    public class UlfLicense
    {
        public static UlfLicense Parse(string ulfFilePath, X509Certificate2 signingCert)
        {
            // An empty path raises ArgumentNullException too, not only a null one.
            if (string.IsNullOrEmpty(ulfFilePath))
            {
                throw new ArgumentNullException("ulfFilePath");
            }

            if (!File.Exists(ulfFilePath))
            {
                throw new FileNotFoundException("Couldn't find the license file", ulfFilePath);
            }

            // The using declaration disposes the stream when Parse returns, after Read has
            // produced the parsed object.
            using var fileStream = File.OpenRead(ulfFilePath);
            // The object initializer runs after the constructor, so the given file path replaces
            // the default path the constructor assigns.
            return new UlfLicense(new UlfXmlReader(new UlfLicenseXmlSchemaValidator(signingCert)).Read(fileStream, requireSignature: true, validateSchema: false)) { Path = ulfFilePath };
        }

        /// <summary>
        /// Captured once when the instance is created, not when the file was written.
        /// </summary>
        public DateTime LastUpdateTime { get; } = DateTime.UtcNow;

        public UlfLicense(UlfLicenseXml ulfXmlLicense)
        {
            if (ulfXmlLicense == null) throw new ArgumentNullException("ulfXmlLicense");

            var xmlLicense = ulfXmlLicense.License;
            
            SerialMasked = xmlLicense.SerialMasked?.Value;
            // Yields an empty string when the license has no developer data.
            SerialRaw = GetSerialNumberFromDeveloperData(xmlLicense.DeveloperData?.Value);
            SerialHash = xmlLicense.SerialHash?.Value;
            // True only when the element exists, has ValueSpecified set, and its value is true; a
            // missing element leaves hardware checks on.
            NoHardwareCheck = xmlLicense.NoHardwareCheck is { ValueSpecified: true, Value: true };
            InitBindings(xmlLicense);
            StartDate = xmlLicense.StartDate?.ParseDate();
            StopDate = xmlLicense.StopDate?.ParseDate();
            UpdateDate = xmlLicense.UpdateDate?.ParseDate();
            Path = UnityPaths.UlfLicensePath;

            // Repeated feature values collapse into one entry; with no features the set is empty
            // rather than null.
            LicenseFlags = xmlLicense.FeaturesSpecified ? new HashSet<int>(xmlLicense.Features.Select(f => f.Value)) : new HashSet<int>();
            
            // UlfEntitlement does not override equality, so every XML entry is kept even when two
            // carry identical values.
            UlfEntitlements = new HashSet<IUlfEntitlement>();
            if (xmlLicense.EntitlementsSpecified)
            {
                foreach (var entitlement in xmlLicense.Entitlements)
                {
                    UlfEntitlements.Add(new UlfEntitlement
                    {
                        Ns = entitlement.Ns,
                        Tag = entitlement.Tag,
                        Type = entitlement.Type,
                        ValidTo = entitlement.ValidTo
                    });
                }
            }

            TimeStamp = ulfXmlLicense.TimeStamp?.Value;
        }

        private void InitBindings(ActivationLicenseFile.Xml.Schema.License xmlLicense)
        {
            m_MachineBindings = new Dictionary<int, string>();
            if (!xmlLicense.MachineBindingsSpecified)
            {
                throw new InvalidDataException("No machine bindings found in the license");
            }

            // A repeated key overwrites the earlier value; keys other than 1, 2, 4 and 5 are
            // stored only in the dictionary.
            foreach (var b in xmlLicense.MachineBindings)
            {
                m_MachineBindings[b.Key] = b.Value;
                switch (b.Key)
                {
                    case 1:
                        MachineBinding1 = b.Value;
                        break;
                    case 2:
                        MachineBinding2 = b.Value;
                        break;
                    case 4:
                        MachineBinding4 = b.Value;
                        break;
                    case 5:
                        MachineBinding5 = b.Value;
                        break;
                }
            }
        }

        public string SerialRaw { get; }

        public string SerialMasked { get; }

        public string SerialHash { get; }

        private Dictionary<int, string> m_MachineBindings;

        public IReadOnlyDictionary<int, string> MachineBindings => m_MachineBindings;
        

        public string MachineBinding1
        {
            // Returns null when the key is absent; the internal setter writes to the same
            // dictionary that MachineBindings exposes.
            get => MachineBindings.TryGetValue(1, out var value) ? value : null;
            internal set => m_MachineBindings[1] = value;
        }

        public string MachineBinding2
        {
            get => MachineBindings.TryGetValue(2, out var value) ? value : null;
            internal set => m_MachineBindings[2] = value;
        }

        public string MachineBinding4
        {
            get => MachineBindings.TryGetValue(4, out var value) ? value : null;
            internal set => m_MachineBindings[4] = value;
        }

        public string MachineBinding5
        {
            get => MachineBindings.TryGetValue(5, out var value) ? value : null;
            internal set => m_MachineBindings[5] = value;
        }

        public bool NoHardwareCheck { get; }

        public DateTime? StartDate { get; }

        public DateTime? StopDate { get; }

        public DateTime? UpdateDate { get; }

        public string Path { get; private set; }

        public ISet<int> LicenseFlags { get; }
        
        public ISet<IUlfEntitlement> UlfEntitlements { get; }

        public string TimeStamp { get; }

        private class UlfEntitlement : IUlfEntitlement
        {
            public string Ns { get; set; }

            public string Tag { get; set; }

            public string Type { get; set; }

            public DateTime? ValidTo { get; set; }
        }

        private static string GetSerialNumberFromDeveloperData(string developerData)
        {
            if (developerData == null)
            {
                return string.Empty;
            }
            
            // Throws FormatException if the text is not valid Base64; the first four decoded bytes
            // are dropped and the rest is read as UTF-8.
            var rawBytes = Convert.FromBase64String(developerData);
            return Encoding.UTF8.GetString(rawBytes.Skip(4).ToArray());
        }

        public bool IsInGracePeriod()
        {
            // A license with no stop date never counts as in grace.
            if (!StopDate.HasValue) return false;

            var now = DateTime.UtcNow;
            var graceStop = StopDate.Value.AddGracePeriod();

            // Half-open window: true from the stop instant itself up to, but not including, the
            // end returned by AddGracePeriod.
            return StopDate <= now && now < graceStop;
        }

        /// <summary>
        /// Personal is signalled by the Ads flag alone, whatever other flags are present.
        /// </summary>
        public bool IsPersonalUlf => LicenseFlags.Contains((int) UlfLicenseFeatures.Ads);

        /// <summary>
        /// Built once for the type, with one entry per enum value, each holding the names
        /// ToEntitlements returns for that value.
        /// </summary>
        internal static readonly IReadOnlyDictionary<UlfLicenseFeatures, ISet<string>> FeatureMap = Enum.GetValues(typeof(UlfLicenseFeatures))
            .Cast<UlfLicenseFeatures>()
            .ToDictionary(feature => feature, feature => feature.ToEntitlements());
    }
}
