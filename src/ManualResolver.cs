/*
 * Keeps entitlement groups in an in-memory list filled by callers and serves them as a resolver,
 * with context validity checked through the injected validator.
 */
using System.Collections.Generic;
using System.Linq;

namespace Unity.Licensing.EntitlementResolver
{
    /// <summary>
    /// Initialize EntitlementGroups from an explicit list.
    /// </summary>
    public class ManualResolver : IResolver
    {
        public ManualResolver(IContextValidator contextValidator)
        {
            m_ContextValidator = contextValidator;
        }

        public void AddEntitlementGroup(IEntitlementGroup entitlementGroup)
        {
            // No duplicate check: adding a group twice yields it twice.
            m_EntitlementGroups.Add(entitlementGroup);
        }

        public bool HasEntitlementGroups() => m_EntitlementGroups.Count != 0;
        public IEnumerable<IEntitlementGroup> GetAllEntitlementGroups() => m_EntitlementGroups;

        public IEnumerable<IEntitlementGroup> GetAllEntitlementGroupsValidInContext()
        {
            // The filter is lazy, so the validator runs again on each enumeration and sees the
            // list as it is then.
            return m_EntitlementGroups.Where(group => m_ContextValidator.IsValidInContext(group));
        }

        public void ClearEntitlementGroups()
        {
            m_EntitlementGroups.Clear();
        }

        private readonly IContextValidator m_ContextValidator;
        private readonly IList<IEntitlementGroup> m_EntitlementGroups = new List<IEntitlementGroup>();
    }
}
