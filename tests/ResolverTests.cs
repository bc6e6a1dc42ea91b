/*
 * Checks entitlement lookup across resolvers. A CompositeResolver over two ManualResolvers,
 * holding groups with different dates and machine bindings, is queried for all groups, for groups
 * valid in context and for active entitlements. Further tests pin down request syntax,
 * case-insensitive deduplication, empty composites, product-id recognition, and the mapping
 * between lease and licence types.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Unity.Licensing.EntitlementResolver.License;
using Unity.Licensing.EntitlementResolver.License.Extensions;
using Unity.Licensing.EntitlementResolver.License.Xml.Schema;
using Unity.Licensing.Server.Shared;
using Xunit;
using static Unity.Licensing.EntitlementResolver.Tests.TestSupport;

namespace Unity.Licensing.EntitlementResolver.Tests
{
    public class ResolverTests
    {
        private static readonly Dictionary<string, string> k_Machine = new Dictionary<string, string> { ["Machine.Id"] = "machine-1" };

        /// <summary>
        /// Five groups: active (current and bound to machine-1), future, expired, other-machine
        /// (bound to machine-2) and open (no dates and no bindings); only active and open are both
        /// current and valid in context.
        /// </summary>
        private static IResolver CompositeOverTwoManualResolvers()
        {
            var validator = Validator(k_Machine);
            var now = DateTime.UtcNow;
            var first = new ManualResolver(validator);
            first.AddEntitlementGroup(Group("active", now.AddDays(-1), now.AddDays(1), new Dictionary<string, string>(k_Machine), "com.unity.editor", "com.unity.editor.ui", "com.unity.editorial"));
            first.AddEntitlementGroup(Group("future", now.AddDays(1), now.AddDays(2), null, "com.unity.editor.headless"));
            var second = new ManualResolver(validator);
            second.AddEntitlementGroup(Group("expired", now.AddDays(-2), now.AddDays(-1), null, "com.unity.editor.dark-skin"));
            second.AddEntitlementGroup(Group("other-machine", null, null, new Dictionary<string, string> { ["Machine.Id"] = "machine-2" }, "com.unity.editor.cluster"));
            second.AddEntitlementGroup(Group("open", null, null, null, "com.example.tool"));
            var composite = new CompositeResolver();
            composite.ChildResolvers.Add(first);
            composite.ChildResolvers.Add(second);
            return composite;
        }

        [Fact]
        public void FindActiveEntitlementsAcrossResolversKeepsOnlyActiveGroupsValidInContext()
        {
            var resolver = CompositeOverTwoManualResolvers();

            Assert.True(resolver.HasEntitlementGroups());
            Assert.Equal(5, resolver.GetAllEntitlementGroups().Count());
            // Context validity ignores dates: future and expired still pass, and only
            // other-machine is removed, in child order.
            Assert.Equal(new[] { "active", "future", "expired", "open" }, resolver.GetAllEntitlementGroupsValidInContext().Select(g => g.Identifier));
            // A trailing ".*" matches the prefix itself and its dotted children, so
            // "com.unity.editorial" from the same group is not returned.
            var wildcard = resolver.FindActiveEntitlements("com.unity.editor.*").Select(e => e.Identifier).OrderBy(id => id);
            Assert.Equal(new[] { "com.unity.editor", "com.unity.editor.ui" }, wildcard);
            Assert.Equal("com.example.tool", Assert.Single(resolver.FindActiveEntitlements("com.example.tool")).Identifier);
            // These come from groups that are future, expired or bound to another machine, so none
            // of them is active.
            Assert.Empty(resolver.FindActiveEntitlements("com.unity.editor.headless", "com.unity.editor.dark-skin", "com.unity.editor.cluster"));
        }

        [Fact]
        public void FindActiveEntitlementsReportsEntitlementsThatDifferOnlyInCaseOnce()
        {
            var resolver = new ManualResolver(Validator(k_Machine));
            resolver.AddEntitlementGroup(Group("first", null, null, null, "com.unity.editor"));
            // Identifiers that differ only in case are expected to be reported once, with the
            // first group's spelling.
            resolver.AddEntitlementGroup(Group("second", null, null, null, "COM.Unity.Editor"));

            Assert.Equal("com.unity.editor", Assert.Single(resolver.FindActiveEntitlements("com.unity.editor.*")).Identifier);
        }

        /// <summary>
        /// Each malformed request is rejected with ArgumentException: a bare star, an inner star, a
        /// star without a preceding dot, and whitespace.
        /// </summary>
        [Theory]
        [InlineData("*")]
        [InlineData("com.*.x")]
        [InlineData("com.unity*")]
        [InlineData(" ")]
        public void FindActiveEntitlementsRejectsMalformedRequests(string request)
        {
            var resolver = CompositeOverTwoManualResolvers();

            Assert.Throws<ArgumentException>(() => resolver.FindActiveEntitlements(request));
        }

        [Fact]
        public void EmptyCompositeHasNoGroups()
        {
            var composite = new CompositeResolver();
            composite.ChildResolvers.Add(new ManualResolver(Validator(k_Machine)));

            // Both an empty composite and one whose only child is empty report no groups, and a
            // request with no ids returns an empty result.
            Assert.False(new CompositeResolver().HasEntitlementGroups());
            Assert.False(composite.HasEntitlementGroups());
            Assert.Empty(composite.FindActiveEntitlements());
        }

        [Fact]
        public void IsProductEntitlementTellsProductIdsFromUnknownOnes()
        {
            var resolver = new ManualResolver(Validator(k_Machine));

            // The artengine id counts as a product entitlement but not as an editor entitlement; a
            // wildcard and an unrelated id are not products.
            Assert.True(resolver.IsProductEntitlement("com.unity.editor.ui"));
            Assert.True(resolver.IsProductEntitlement("com.unity.artengine.editor.ui"));
            Assert.False(resolver.IsEditorEntitlement("com.unity.artengine.editor.ui"));
            Assert.False(resolver.IsProductEntitlement("com.unity.editor.*"));
            Assert.False(resolver.IsProductEntitlement("com.example.tool"));
        }

        [Fact]
        public void LeaseTypesMapToLicenseTypesAndBack()
        {
            Assert.Equal(LicenseType.Floating, LeaseType.Floating.ToLicenseType());
            Assert.Equal(LicenseType.Borrow, LeaseType.Borrow.ToLicenseType());
            Assert.Equal(LeaseType.Floating, LicenseType.Floating.ToLeaseType());
            Assert.Equal(LeaseType.Borrow, LicenseType.Borrow.ToLeaseType());
            // Assigned and ULF have no lease counterpart, so ToLeaseType returns null for them.
            Assert.Null(LicenseType.Assigned.ToLeaseType());
            Assert.Null(LicenseType.ULF.ToLeaseType());
        }
    }
}
