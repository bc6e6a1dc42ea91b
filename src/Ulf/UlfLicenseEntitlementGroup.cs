/*
 * Adapts a UlfLicense to the IEntitlementGroup shape, computing every value once in the
 * constructor. The masked serial becomes the identifier, feature flags become entitlements, and
 * non-empty machine bindings become required-context entries unless hardware checks are off. A
 * product name is chosen from flags and entitlement tags. ValidTo extends the stop date by the
 * grace period, while SubscriptionEndDate keeps the raw stop date.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Unity.Licensing.EntitlementResolver.License;
using Unity.Licensing.EntitlementResolver.License.Xml.Schema;
using Entitlement = Unity.Licensing.EntitlementResolver.License.Entitlement;

namespace Unity.Licensing.EntitlementResolver.Ulf
{
    public class UlfLicenseEntitlementGroup : IEntitlementGroup, IContextBoundData
    {
        /// <summary>
        /// Kept private so that IdentifierEquals can also accept the unmasked serial, while only
        /// the masked form is exposed.
        /// </summary>
        private readonly string m_IdentifierRaw;

        public UlfLicenseEntitlementGroup(UlfLicense license)
        {
            if (license == null) throw new ArgumentNullException("license");

            m_IdentifierRaw = license.SerialRaw;
            Identifier = license.SerialMasked;
            IdentifierHash = license.SerialHash;
            Path = license.Path;
            LastUpdateTime = license.LastUpdateTime;
            Entitlements = BuildEntitlements(license);
            LicenseType = License.Xml.Schema.LicenseType.ULF;
            ProductName = ComputeProductName(license);
            // Starts empty; nothing in this class adds to it.
            ValidationErrors = new HashSet<EntitlementGroupError>();
            RequiredContext = BuildRequiredContext(license);
            ValidFrom = license.StartDate;
            SubscriptionEndDate = license.StopDate;
            // No stop date means no upper bound; otherwise the grace period is added to the stop
            // date.
            ValidTo = license.StopDate.HasValue ? license.StopDate.GetValueOrDefault().AddGracePeriod() : (DateTime?) null;
            UpdateDate = license.UpdateDate;
        }

        public bool IdentifierEquals(string otherIdentifier)
        {
            // Matches when the value equals either the masked or the raw serial; string equality
            // here is ordinal and case-sensitive.
            return otherIdentifier == Identifier || otherIdentifier == m_IdentifierRaw;
        }

        private static IDictionary<string, string> BuildRequiredContext(UlfLicense license)
        {
            var requiredContext = new Dictionary<string, string>();

            // When NoHardwareCheck is set, no bindings are required and an empty dictionary is
            // returned.
            if (!license.NoHardwareCheck)
            {
                // Example: bindings {1:"a", 2:"", 3:"c"} yield only Legacy.MachineBinding1 = "a",
                // because empty values and key 3 are skipped.
                if (license.MachineBindings.TryGetValue(1, out var binding1) && !string.IsNullOrEmpty(binding1))
                {
                    requiredContext.Add("Legacy.MachineBinding1", binding1);
                }

                if (license.MachineBindings.TryGetValue(2, out var binding2) && !string.IsNullOrEmpty(binding2))
                {
                    requiredContext.Add("Legacy.MachineBinding2", binding2);
                }

                if (license.MachineBindings.TryGetValue(4, out var binding4) && !string.IsNullOrEmpty(binding4))
                {
                    requiredContext.Add("Legacy.MachineBinding4", binding4);
                }

                if (license.MachineBindings.TryGetValue(5, out var binding5) && !string.IsNullOrEmpty(binding5))
                {
                    requiredContext.Add("Legacy.MachineBinding5", binding5);
                }
            }

            return requiredContext;
        }

        private static IEnumerable<Entitlement> BuildEntitlements(UlfLicense license)
        {
            var entitlements = new HashSet<Entitlement>(license.GetLicenseFeatures().ToEntitlements());

            // A license with a stop date also gets the time-limited entitlement, in addition to
            // its feature entitlements.
            if (license.StopDate.HasValue)
            {
                entitlements.Add(new Entitlement("com.unity.editor.time-limited-license"));
            }

            return entitlements;
        }

        private static string ComputeProductName(UlfLicense license)
        {
            // Checks run in priority order and the first match wins: Ads, then EduForStudents,
            // then Trial, then Plus, then Pro.
            if (license.IsPersonalUlf)
            {
                return "Unity Personal";
            }

            if (license.LicenseFlags.Contains((int) UlfLicenseFeatures.EduForStudents))
            {
                return "Unity Education";
            }

            if (license.LicenseFlags.Contains((int) UlfLicenseFeatures.Trial))
            {
                return "Unity Trial";
            }

            var hasPersonalPlus = license.UlfEntitlements.Any(element => element.Tag == "UnityPersonalPlus");
            var hasPro = license.UlfEntitlements.Any(element => element.Tag == "UnityPro");

            // Example: a license with the Pro flag and a UnityPersonalPlus entitlement but no
            // UnityPro entitlement is named Unity Plus, because this check comes before the Pro
            // flag.
            if (hasPersonalPlus && !hasPro)
            {
                return "Unity Plus";
            }

            if (license.LicenseFlags.Contains((int) UlfLicenseFeatures.Pro))
            {
                return "Unity Pro";
            }

            // A license that matches none of the checks gets an empty product name, not null.
            return string.Empty;
        }

        public string Identifier { get; }

        public string IdentifierHash { get; }

        public string Path { get; }

        public DateTime LastUpdateTime { get; }

        public IEnumerable<Entitlement> Entitlements { get; }

        public LicenseType? LicenseType { get; }

        public string ProductName { get; }

        public ISet<EntitlementGroupError> ValidationErrors { get; }

        public IEnumerable<KeyValuePair<string, string>> RequiredContext { get; }

        public DateTime? ValidFrom { get; }

        public DateTime? ValidTo { get; }

        public DateTime? SubscriptionEndDate { get; }

        public DateTime? UpdateDate { get; }

        public override string ToString()
        {
            return Identifier;
        }

        public bool IsUpdateDateExpired()
        {
            // Ulf licenses never expire by update date
            return false;
        }
    }
}
