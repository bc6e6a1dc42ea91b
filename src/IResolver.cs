/*
 * Queries over entitlement groups: whether any exist, all of them, or those valid in context.
 */
using System.Collections.Generic;

namespace Unity.Licensing.EntitlementResolver
{
    public interface IResolver
    {
        bool HasEntitlementGroups();
        IEnumerable<IEntitlementGroup> GetAllEntitlementGroups();
        IEnumerable<IEntitlementGroup> GetAllEntitlementGroupsValidInContext();
    }
}
