/*
 * Extends context-bound data with entitlement, product and license type details, plus a mutable
 * error set that drives the status helpers. The Is* properties compare LicenseType, so a null type
 * makes them all false.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Unity.Licensing.EntitlementResolver.License;
using Unity.Licensing.EntitlementResolver.License.Xml.Schema;
using Entitlement = Unity.Licensing.EntitlementResolver.License.Entitlement;

namespace Unity.Licensing.EntitlementResolver
{
    public interface IEntitlementGroup : IContextBoundData
    {
        string IdentifierHash { get; }
        string Path { get; }
        DateTime LastUpdateTime { get; }
        IEnumerable<Entitlement> Entitlements { get; }
        public LicenseType? LicenseType { get; }
        string ProductName { get; }
        DateTime? SubscriptionEndDate { get; }
        public ISet<EntitlementGroupError> ValidationErrors { get; }

        public string GetStatus()
        {
            // Reports the first error in the set's enumeration order, so which error shows depends
            // on the set implementation when several exist.
            return !ValidationErrors.Any() ? "Valid" : ValidationErrors.First().ToString();
        }

        public string GetProductType()
        {
            return "Unknown";
        }

        public bool IdentifierEquals(string otherIdentifier)
        {
            return Identifier == otherIdentifier;
        }

        /// <summary>
        /// Needs both the ULF type and an exact, case-sensitive product name match.
        /// </summary>
        public bool IsPersonalUlf => IsUlf && ProductName == "Unity Personal";

        public bool IsUlf => LicenseType == Licensing.EntitlementResolver.License.Xml.Schema.LicenseType.ULF;

        public bool IsAssigned => LicenseType == Licensing.EntitlementResolver.License.Xml.Schema.LicenseType.Assigned;

        public bool IsFloating => LicenseType == Licensing.EntitlementResolver.License.Xml.Schema.LicenseType.Floating;

        public bool IsBorrow => LicenseType == Licensing.EntitlementResolver.License.Xml.Schema.LicenseType.Borrow;

        /// <summary>
        /// A null error set counts as no errors here.
        /// </summary>
        public bool HasErrors => ValidationErrors?.Any() == true;
    }
}
