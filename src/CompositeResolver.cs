/*
 * Combines any number of child resolvers into one by concatenating their groups in list order.
 * HasEntitlementGroups is true when any child reports groups, and an empty child list yields false
 * and empty sequences.
 */
using System.Collections.Generic;
using System.Linq;

namespace Unity.Licensing.EntitlementResolver
{
    public class CompositeResolver : IResolver
    {
        public IList<IResolver> ChildResolvers { get; } = new List<IResolver>();

        public bool HasEntitlementGroups() =>
            ChildResolvers.Count != 0 && ChildResolvers.Any(r => r.HasEntitlementGroups());

        public IEnumerable<IEntitlementGroup> GetAllEntitlementGroups()
        {
            return ChildResolvers.SelectMany(r => r.GetAllEntitlementGroups());
        }

        public IEnumerable<IEntitlementGroup> GetAllEntitlementGroupsValidInContext()
        {
            return ChildResolvers.SelectMany(r => r.GetAllEntitlementGroupsValidInContext());
        }
    }
}
