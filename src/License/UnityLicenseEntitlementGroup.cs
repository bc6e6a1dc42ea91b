/*
 * Holds one entitlement group of a license together with its validity window, its required context
 * and the file it came from. It answers two questions: whether it equals another group, and
 * whether it is active at a given UTC time. The constructor computes a SHA-1 hex digest of the
 * group id once. ValidationErrors starts empty and is filled by other code, such as the resolver
 * when it discards a group as duplicate or revoked. Equality compares content rather than origin,
 * so identical groups read from different files count as equal.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using Unity.Licensing.Platform;

namespace Unity.Licensing.EntitlementResolver.License
{
    public class UnityLicenseEntitlementGroup : IEntitlementGroup, IContextBoundData
    {
        public UnityLicenseEntitlementGroup(string path, DateTime lastUpdateTime, string groupId, DateTime? validFrom, DateTime? validTo, DateTime? updateDate, IEnumerable<Entitlement> entitlements, IEnumerable<KeyValuePair<string, string>> requiredContext, Xml.Schema.LicenseType? licenseType, string productName, string leaseToken)
        {
            using var hasher = SHA1.Create();

            // Each hash byte becomes two lowercase hex digits, giving a 40-character string. A
            // null groupId throws inside GetBytes.
            IdentifierHash = string.Join("", hasher.ComputeHash(System.Text.Encoding.UTF8.GetBytes(groupId)).Select(b => b.ToString("x2")).ToArray());

            Path = path;
            LastUpdateTime = lastUpdateTime;
            Identifier = groupId;
            ValidFrom = validFrom;
            ValidTo = validTo;
            // SubscriptionEndDate is set from the same validTo argument, so the two start out
            // identical.
            SubscriptionEndDate = validTo;
            UpdateDate = updateDate;
            Entitlements = entitlements;
            RequiredContext = requiredContext;
            LeaseToken = leaseToken;
            LicenseType = licenseType;
            ProductName = productName;

            ValidationErrors = new HashSet<EntitlementGroupError>();
        }
        
        public string Path { get; }
        public DateTime LastUpdateTime { get; }
        public DateTime? ValidFrom { get; }
        public DateTime? UpdateDate { get; }
        public DateTime? ValidTo { get; }
        public DateTime? SubscriptionEndDate { get; }
        public string Identifier { get; }
        public string IdentifierHash { get; }
        public IEnumerable<Entitlement> Entitlements { get; }
        public IEnumerable<KeyValuePair<string, string>> RequiredContext { get; }
        public string LeaseToken { get; }
        public Xml.Schema.LicenseType? LicenseType { get; internal set; }
        public string ProductName { get; internal set; }
        public ISet<EntitlementGroupError> ValidationErrors { get; }

        /// <summary>
        /// Path, LastUpdateTime, UpdateDate, LeaseToken and IdentifierHash are not compared, so the
        /// same group read from two files at different times is equal.
        /// </summary>
        public bool Equals(UnityLicenseEntitlementGroup other)
        {
            if (other == null)
            {
                return false;
            }

            if (!ValidFrom.Equals(other.ValidFrom))
            {
                return false;
            }

            if (!ValidTo.Equals(other.ValidTo))
            {
                return false;
            }
            
            if (!SubscriptionEndDate.Equals(other.SubscriptionEndDate))
            {
                return false;
            }

            if (!StringEquals(Identifier, other.Identifier))
            {
                return false;
            }

            // Both lists are sorted by Identifier first, so entitlement order within a license
            // does not matter. SequenceEqual then relies on Entitlement's own equality.
            if (!Entitlements.OrderBy(e => e.Identifier).SequenceEqual(other.Entitlements.OrderBy(e => e.Identifier)))
            {
                return false;
            }

            // ToDictionary throws if either group repeats a context key.
            var contextDictionary = RequiredContext.ToDictionary(pair => pair.Key, pair => pair.Value);
            var secondContextDic = other.RequiredContext.ToDictionary(pair => pair.Key, pair => pair.Value);
            
            if (contextDictionary.Count != secondContextDic.Count)
            {
                return false;
            }

            // Equal counts plus no key missing from the other side means the key sets match. For
            // example, {a, b} against {a, c} passes the count check, but Except yields b.
            var missingKeys = contextDictionary.Keys.Except(secondContextDic.Keys);
            if (missingKeys.Any())
            {
                return false;
            }

            // The indexer cannot miss here because the key sets are already known to match.
            if (contextDictionary.Any(pair => !StringEquals(pair.Value, secondContextDic[pair.Key])))
            {
                return false;
            }

            if (LicenseType != other.LicenseType)
            {
                return false;
            }

            if (!StringEquals(ProductName, other.ProductName))
            {
                return false;
            }
            
            return true;
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as UnityLicenseEntitlementGroup);
        }

        public override int GetHashCode()
        {
            return HashCode.Combine(ValidFrom, ValidTo, Identifier, Entitlements, RequiredContext);
        }

        public override string ToString()
        {
            return Identifier;
        }

        private static bool StringEquals(string v, string v2)
        {
            // Two nulls are equal, and a null never equals a non-null. Otherwise the comparison is
            // ordinal and case-sensitive.
            return v == null && v2 == null || v != null && v.Equals(v2, StringComparison.Ordinal);
        }

        /// <summary>
        /// Checks whether the entitlement group is active at a certain point in time,
        /// by checking if the ValidFrom, UpdateDate and ValidTo boundaries are satisfied.
        /// </summary>
        /// <param name="utcTime">The time to check, always expected in UTC.</param>
        /// <returns>true when the entitlement group should be considered active at the given time</returns>
        public bool IsValidAt(DateTime utcTime)
        {
            if (utcTime.Kind != DateTimeKind.Utc)
            {
                throw new ArgumentException("Time parameter must explicitly be in UTC.", nameof(utcTime));
            }
            // Each bound is skipped when null and inclusive otherwise, and UpdateDate acts as a
            // second upper bound alongside ValidTo. For example, with ValidFrom on day 1,
            // UpdateDate on day 10 and ValidTo on day 31, day 10 gives true and day 11 gives
            // false.
            return (ValidFrom == null || ValidFrom <= utcTime) && (UpdateDate == null || UpdateDate >= utcTime) && (ValidTo == null || ValidTo >= utcTime);
        }
    }
}
