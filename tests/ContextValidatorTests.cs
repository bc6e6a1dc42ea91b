/*
 * Checks how ContextValidator compares a group's required context with a machine context supplied
 * through a dictionary-backed provider. Each test builds a validator over k_Machine with
 * TestSupport.Validator and wraps a required-context dictionary in a group with Requiring. It then
 * reads either the boolean IsValidInContext or the richer object returned by GetContextValidation.
 * The last test runs ComputeValidationErrors over groups that differ only in dates, bindings or
 * offline validity, and reads back the errors recorded on each group.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Xunit;
using static Unity.Licensing.EntitlementResolver.Tests.TestSupport;

namespace Unity.Licensing.EntitlementResolver.Tests
{
    public class ContextValidatorTests
    {
        /// <summary>
        /// Machine context shared by every test here; the FirstPhysicalAddress entry is lower case
        /// with colons, which the address test compares against an upper-case licence value without
        /// colons.
        /// </summary>
        private static readonly Dictionary<string, string> k_Machine = new Dictionary<string, string>
        {
            ["Machine.Id"] = "machine-1",
            ["Legacy.MachineBinding1"] = "binding-1",
            ["Context.MacAddresses"] = "AA:BB:CC:DD:EE:FF",
            ["FirstPhysicalAddress"] = "aa:bb:cc:dd:ee:ff"
        };

        /// <summary>
        /// Builds an Assigned group with no start or end date, so in these tests only the required
        /// context can make it fail.
        /// </summary>
        private static IEntitlementGroup Requiring(Dictionary<string, string> requiredContext)
        {
            return Group("group", null, null, requiredContext, "com.unity.editor");
        }

        [Fact]
        public void MatchingGroupIsValid()
        {
            // Requiring every context key with exactly its own value must give a valid result with
            // no mismatches and no missing-key flag.
            var validation = Validator(k_Machine).GetContextValidation(Requiring(new Dictionary<string, string>(k_Machine)));

            Assert.True(validation.IsValid);
            Assert.Empty(validation.BindingMismatches);
            Assert.False(validation.NoKeyInLicenseContext);
        }

        [Fact]
        public void MismatchingKeyFailsAsNonLegacyAndIsListed()
        {
            var validator = Validator(k_Machine);
            // Only Machine.Id differs and the legacy binding matches, so the failure is expected
            // to be classed as non-legacy.
            var group = Requiring(new Dictionary<string, string> { ["Machine.Id"] = "machine-2", ["Legacy.MachineBinding1"] = "binding-1" });

            var validation = validator.GetContextValidation(group);

            Assert.False(validator.IsValidInContext(group));
            Assert.False(validation.IsValid);
            Assert.True(validation.IsNonLegacyMachineBindingRelatedFailedValidation);
            Assert.False(validation.IsLegacyMachineBindingFailedValidation);
            var mismatch = Assert.Single(validation.BindingMismatches);
            // Each mismatch pairs the machine's value (ContextValue) with the licence's value
            // (LicenseValue) under the same key.
            Assert.Equal(("Machine.Id", "machine-1", "machine-2"), (mismatch.Key, mismatch.ContextValue, mismatch.LicenseValue));
        }

        [Fact]
        public void LegacyMachineBindingMismatchFailsAsLegacy()
        {
            // Both the legacy binding and Machine.Id differ; the legacy classification is expected
            // to win, the non-legacy flag stays false, and both keys are still listed.
            var validation = Validator(k_Machine).GetContextValidation(Requiring(new Dictionary<string, string> { ["Legacy.MachineBinding1"] = "binding-2", ["Machine.Id"] = "machine-2" }));

            Assert.False(validation.IsValid);
            Assert.True(validation.IsLegacyMachineBindingFailedValidation);
            Assert.False(validation.IsNonLegacyMachineBindingRelatedFailedValidation);
            Assert.Equal(2, validation.BindingMismatches.Count);
        }

        [Fact]
        public void FirstPhysicalAddressMatchesWithOrWithoutColons()
        {
            var validator = Validator(k_Machine);

            // The licence value is upper case without colons and the context value is lower case
            // with colons; they are expected to match, while a different address still fails.
            Assert.True(validator.IsValidInContext(Requiring(new Dictionary<string, string> { ["FirstPhysicalAddress"] = "AABBCCDDEEFF" })));
            Assert.False(validator.IsValidInContext(Requiring(new Dictionary<string, string> { ["FirstPhysicalAddress"] = "001122334455" })));
        }

        [Fact]
        public void UnknownKeysAreSkippedAndFlagged()
        {
            // Cloud.Project is not in k_Machine, so the provider cannot supply it; the group stays
            // valid, but the key is still reported in BindingMismatches and
            // NoLicenseContextKeySupported is set.
            var validation = Validator(k_Machine).GetContextValidation(Requiring(new Dictionary<string, string> { ["Cloud.Project"] = "project-1" }));

            Assert.True(validation.IsValid);
            Assert.True(validation.NoLicenseContextKeySupported);
            Assert.Equal("Cloud.Project", Assert.Single(validation.BindingMismatches).Key);
        }

        [Fact]
        public void ComputeValidationErrorsReportsDatesAndBindings()
        {
            var validator = Validator(k_Machine);
            var now = DateTime.UtcNow;
            // Each group has one reason to fail: an end date in the past, a start date in the
            // future, or a Machine.Id other than machine-1.
            IEntitlementGroup expired = Group("expired", now.AddDays(-2), now.AddDays(-1), null);
            IEntitlementGroup future = Group("future", now.AddDays(1), null, null);
            IEntitlementGroup wrongMachine = Group("wrong", null, null, new Dictionary<string, string> { ["Machine.Id"] = "machine-2" });
            // Built directly rather than through Group to set the sixth constructor argument, one
            // day in the past, which is expected to produce the offline-validity error.
            IEntitlementGroup offline = new License.UnityLicenseEntitlementGroup(null, now, "offline", null, null, now.AddDays(-1),
                new List<License.Entitlement>(), new Dictionary<string, string>(), null, null, null);
            IEntitlementGroup valid = Group("valid", now.AddDays(-1), now.AddDays(1), null);

            // Results are read back from each group's ValidationErrors after the calls, not from a
            // return value.
            foreach (var group in new[] { expired, future, wrongMachine, offline, valid })
            {
                validator.ComputeValidationErrors(group);
            }

            Assert.Equal(new[] { EntitlementGroupError.LicenseGroupIsExpired }, expired.ValidationErrors);
            Assert.Equal(new[] { EntitlementGroupError.LicenseGroupStartInFuture }, future.ValidationErrors);
            Assert.Equal(new[] { EntitlementGroupError.LicenseInvalidBindings }, wrongMachine.ValidationErrors);
            Assert.Equal(new[] { EntitlementGroupError.LicenseGroupOfflineValidityPeriodIsExpired }, offline.ValidationErrors);
            // GetStatus reports the error name for a failing group and "Valid" when no error was
            // recorded.
            Assert.Equal("LicenseInvalidBindings", wrongMachine.GetStatus());
            Assert.Equal("Valid", valid.GetStatus());
        }
    }
}
