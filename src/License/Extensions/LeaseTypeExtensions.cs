/*
 * Translates between the shared server lease kinds and the license schema's license kinds, in both
 * directions. Only Floating and Borrow have a counterpart on the other side. Every other value
 * maps to null, so callers must handle a missing match.
 */
using Unity.Licensing.EntitlementResolver.License.Xml.Schema;
using Unity.Licensing.Server.Shared;
using LeaseType = Unity.Licensing.Server.Shared.LeaseType;

namespace Unity.Licensing.EntitlementResolver.License.Extensions
{
    public static class LeaseTypeExtensions
    {
        public static LicenseType? ToLicenseType(this LeaseType leaseType)
        {
            return leaseType switch
            {
                LeaseType.Floating => LicenseType.Floating,
                LeaseType.Borrow => LicenseType.Borrow,
                _ => null
            };
        }

        public static LeaseType? ToLeaseType(this LicenseType licenseType)
        {
            return licenseType switch
            {
                LicenseType.Floating => LeaseType.Floating,
                LicenseType.Borrow => LeaseType.Borrow,
                _ => null
            };
        }
    }
}
