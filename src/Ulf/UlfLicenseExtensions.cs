using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Unity.Licensing.EntitlementResolver.ActivationLicenseFile.Xml.Schema;
using Entitlement = Unity.Licensing.EntitlementResolver.License.Entitlement;

namespace Unity.Licensing.EntitlementResolver.Ulf
{
    public static class UlfLicenseExtensions
    {
        /// <summary>
        /// How long an activation licence stays usable after its StopDate.
        /// </summary>
        public static readonly TimeSpan GracePeriod = TimeSpan.FromDays(7);

        /// <summary>
        /// The licence's feature numbers that are known features; other numbers are skipped.
        /// </summary>
        public static IEnumerable<UlfLicenseFeatures> GetLicenseFeatures(this UlfLicense license)
        {
            return license.LicenseFlags
                .Where(flag => Enum.IsDefined(typeof(UlfLicenseFeatures), flag))
                .Select(flag => (UlfLicenseFeatures) flag);
        }

        /// <summary>
        /// One entitlement per distinct name that the features grant.
        /// </summary>
        public static IEnumerable<Entitlement> ToEntitlements(this IEnumerable<UlfLicenseFeatures> features)
        {
            return features
                .SelectMany(feature => UlfLicense.FeatureMap[feature])
                .Distinct()
                .Select(name => new Entitlement(name));
        }

        public static ISet<string> ToEntitlements(this UlfLicenseFeatures feature)
        {
            var field = typeof(UlfLicenseFeatures).GetField(feature.ToString());
            return new HashSet<string>(field.GetCustomAttributes(typeof(EntitlementMappingAttribute), false)
                .Cast<EntitlementMappingAttribute>()
                .Select(mapping => mapping.EntitlementName));
        }

        /// <summary>
        /// Reads a licence date such as 2021-02-06T00:00:00 as UTC; an empty or missing value gives
        /// null.
        /// </summary>
        public static DateTime? ParseDate(this StringValue value)
        {
            if (string.IsNullOrWhiteSpace(value?.Value))
            {
                return null;
            }

            return DateTime.Parse(value.Value, CultureInfo.InvariantCulture, DateTimeStyles.AdjustToUniversal | DateTimeStyles.AssumeUniversal);
        }

        public static DateTime AddGracePeriod(this DateTime date)
        {
            return date.Add(GracePeriod);
        }
    }
}
