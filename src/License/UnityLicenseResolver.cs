/*
 * Merges the entitlement groups of several licenses into one list, dropping duplicate and revoked
 * groups. Each dropped group is tagged with its error and kept in FilteredOutEntitlementGroups.
 * The constructor does all the work in a fixed order: collect revocation ids, reduce the groups to
 * one per id, then remove groups whose id is revoked. The result is materialized with ToList, so
 * the revocation pass runs exactly once. Later queries only read that list, and the context
 * validator is applied lazily each time GetAllEntitlementGroupsValidInContext is enumerated.
 */
using System.Collections.Generic;
using System.Linq;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;

namespace Unity.Licensing.EntitlementResolver.License
{
    public class UnityLicenseResolver : IResolver
    {
        public IReadOnlyCollection<IEntitlementGroup> FilteredOutEntitlementGroups => m_FilteredOutEntitlementGroups;

        private readonly List<IEntitlementGroup> m_EntitlementGroups;

        /// <summary>
        /// Filled during construction by both the duplicate filter and the revocation filter.
        /// </summary>
        private readonly List<IEntitlementGroup> m_FilteredOutEntitlementGroups = new();

        private readonly IContextValidator m_ContextValidator;

        private readonly ILogger<UnityLicenseResolver> m_Logger;

        /// <summary>
        /// Uses a logger that discards every message.
        /// </summary>
        internal UnityLicenseResolver(IList<UnityLicense> licenses, IContextValidator contextValidator) 
            : this(NullLogger<UnityLicenseResolver>.Instance, licenses,  contextValidator)
        {
        }
        public UnityLicenseResolver(ILogger<UnityLicenseResolver> logger, IList<UnityLicense> licenses, IContextValidator contextValidator)
        {
            m_Logger = logger;
            // The paths are used only in log messages.
            var licensePaths = licenses.Select(x => x.Path).ToArray();
            var revocations = FilterDuplicateRevocations(licenses, licensePaths);
            var entitlementGroups = FilterDuplicateEntitlementGroupIds(licenses, licensePaths);

            // ToList forces the iterator now. FilterRevokedEntitlementGroups adds to
            // m_FilteredOutEntitlementGroups as it runs, so deferring it would leave that list
            // incomplete, and enumerating it again would add the revoked groups twice.
            m_EntitlementGroups = FilterRevokedEntitlementGroups(entitlementGroups, revocations).ToList();
            
            m_ContextValidator = contextValidator;
        }

        private IEnumerable<IEntitlementGroup> FilterRevokedEntitlementGroups(Dictionary<string, UnityLicenseEntitlementGroup> entitlementGroups, HashSet<string> revocations)
        {
            foreach (var eg in entitlementGroups.Values)
            {
                // Remove both tests for the id and consumes it, so each revocation id matches at
                // most one group.
                if (revocations.Remove(eg.Identifier))
                {
                    eg.ValidationErrors.Add(EntitlementGroupError.RevokedEntitlementGroup);
                    m_FilteredOutEntitlementGroups.Add(eg);
                    continue;
                }
                yield return eg;
            }
        }

        /// <summary>
        /// The first group seen for an id becomes the candidate, and every later group with that id
        /// goes to the filtered list. Groups are visited in license order, then in group order
        /// within each license.
        /// </summary>
        private Dictionary<string, UnityLicenseEntitlementGroup> FilterDuplicateEntitlementGroupIds(IEnumerable<UnityLicense> licenses, string[] licensePaths)
        {
            var generatedEntitlementGroups = licenses
                .SelectMany(x => x.EntitlementGroups)
                .Select(x => new KeyValuePair<string, UnityLicenseEntitlementGroup>(x.Identifier, x));

            var invalidDuplicates = new HashSet<string>();
            var validDuplicates = new HashSet<string>();
            var uniqueEntitlementGroups = new Dictionary<string, UnityLicenseEntitlementGroup>();
            foreach (var (id, eg) in generatedEntitlementGroups)
            {
                if (uniqueEntitlementGroups.TryGetValue(id, out var existingEg))
                {
                    // A differing duplicate also removes the stored group from the dictionary, so
                    // no group with that id is returned. The stored group itself is not added to
                    // the filtered list.
                    if (!eg.Equals(existingEg))
                    {
                        invalidDuplicates.Add(id);
                        eg.ValidationErrors.Add(EntitlementGroupError.DuplicateEntitlementGroup);
                        m_FilteredOutEntitlementGroups.Add(eg);
                        uniqueEntitlementGroups.Remove(id);
                    }
                    else
                    {
                        // Identical copies keep the first one and drop the rest.
                        validDuplicates.Add(id);
                        eg.ValidationErrors.Add(EntitlementGroupError.DuplicateEntitlementGroup);
                        m_FilteredOutEntitlementGroups.Add(eg);
                    }
                }
                else
                {
                    uniqueEntitlementGroups.Add(id, eg);
                }
            }

            if (invalidDuplicates.Any())
            {
                m_Logger.LogError("Ignoring duplicated entitlement group ids with different contents. Found invalid duplicates: [{InvalidDuplicateGroups}] while parsing licenses located at: [{LicensePaths}]", string.Join(", ", invalidDuplicates.ToArray()), string.Join(", ", licensePaths));
            }

            if (validDuplicates.Any())
            {
                m_Logger.LogWarning("Selecting one of the identical duplicated entitlement group ids. Found valid duplicates: [{ValidDuplicatedGroups}] while parsing licenses located at: [{LicensePaths}]", string.Join(", ", validDuplicates.ToArray()), string.Join(", ", licensePaths));
            }

            return uniqueEntitlementGroups;
        }

        private HashSet<string> FilterDuplicateRevocations(IEnumerable<UnityLicense> licenses, string[] licensePaths)
        {
            // Ids seen more than once are recorded here only for the log message; a revocation
            // that is listed twice still revokes.
            var redundantRevocations = new HashSet<string>();
            var revocations = new HashSet<string>();

            var seenRevocations = licenses.SelectMany(x => x.Revocations).Select(x => x.RevocationId);
            foreach (var revocationId in seenRevocations)
            {
                if (redundantRevocations.Contains(revocationId))
                {
                    continue;
                }

                // Add returns false on a repeat. For example, ids r1, r2, r1, r1 give revocations
                // {r1, r2} and redundant {r1}; the fourth entry is skipped by the check above.
                if (!revocations.Add(revocationId))
                {
                    redundantRevocations.Add(revocationId);
                }
            }

            if (redundantRevocations.Any())
            {
                m_Logger.LogInformation("Duplicated revocation(s) encountered: [{DuplicatedRevocations}] while parsing licenses located at: [{LicensePaths}]", string.Join(", ", redundantRevocations.ToArray()), string.Join(", ", licensePaths));
            }

            return new HashSet<string>(revocations);
        }

        public bool HasEntitlementGroups() => m_EntitlementGroups.Count != 0;

        public IEnumerable<IEntitlementGroup> GetAllEntitlementGroups()
        {
            return m_EntitlementGroups;
        }

        public IEnumerable<IEntitlementGroup> GetAllEntitlementGroupsValidInContext()
        {
            // Evaluated lazily, so the validator runs for each group on every enumeration of the
            // result.
            return GetAllEntitlementGroups().Where(eg => m_ContextValidator.IsValidInContext(eg));
        }
    }
}
