/*
 * Checks an entitlement group's required context, a set of key/value bindings from the license,
 * against values reported by the machine's context provider, and turns date and binding checks
 * into validation errors. IsValidInContext walks each required key: unknown keys are skipped,
 * equal values pass, and mismatches are sorted into legacy machine-binding errors or other binding
 * errors, with some legacy mismatches forgiven by a MAC address check. GetContextValidation runs
 * the same walk while filling a ContextValidation record, and ComputeValidationErrors adds date
 * errors plus a binding error to the group's own error set.
 */
using Unity.Licensing.EntitlementContext;
using Unity.Licensing.EntitlementResolver.License;
using Unity.Licensing.EntitlementResolver.License.Xml.Schema;
using Unity.Licensing.Platform;
using Microsoft.Extensions.Logging;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Unity.Licensing.EntitlementResolver
{
    public class ContextValidator : IContextValidator
    {
        private readonly ILogger<ContextValidator> m_Logger;
        private readonly IContextProvider m_ContextProvider;

        public ContextValidator(ILogger<ContextValidator> logger, IContextProvider contextProvider)
        {
            m_Logger = logger;
            m_ContextProvider = contextProvider;
        }

        /// <summary>
        /// Runs the check only for its effects on the new record; the boolean result is dropped
        /// because the record's IsValid carries the same outcome.
        /// </summary>
        public ContextValidation GetContextValidation(IEntitlementGroup contextBoundData)
        {
            ContextValidation contextValidation = new ContextValidation(contextBoundData);
            IsValidInContext(contextBoundData, contextValidation);
            return contextValidation;
        }

        /// <summary>
        /// When contextValidation is null, every recording step is skipped and only logging and the
        /// returned flag remain.
        /// </summary>
        public bool IsValidInContext(IContextBoundData contextBoundData, ContextValidation contextValidation = null)
        {
            List<string> differences = new List<string>();
            bool isLegacyMachineBindingError = false;
            bool hasAdditionalContextBindingError = false;
            // Tri-state cache so the MAC address lookup runs at most once per call, even when both
            // MachineBinding1 and MachineBinding5 mismatch, since both pass the same
            // MachineBinding5 value.
            bool? macAddressMatch = null;

            HashSet<string> contextKeys = m_ContextProvider.Keys.ToHashSet();
            // Counts required keys the provider knows, whether or not their values match; zero
            // means nothing was actually enforced.
            int numberMatchedKeys = default;

            // ToDictionary throws if RequiredContext repeats a key.
            Dictionary<string, string> entitlementGroupProperties = contextBoundData.RequiredContext.ToDictionary(pair => pair.Key, pair => pair.Value);

            // An empty RequiredContext marks the record; that flag does not affect IsValid.
            contextValidation?.SetNoKeyInLicenseContext(!entitlementGroupProperties.Any());
            foreach (KeyValuePair<string, string> licenseContextKvp in entitlementGroupProperties)
            {
                string licenseContextKey = licenseContextKvp.Key;

                // Keys the provider does not expose are neither counted nor treated as errors.
                if (!contextKeys.Contains(licenseContextKey))
                {
                    m_Logger.LogWarning("Skipping enforcement for unknown context key: {LicenseContextKey}", licenseContextKey);
                    continue;
                }

                numberMatchedKeys++;

                //LicenseContextDictionaryValues are dependent on license schema Context Attribute
                if (m_ContextProvider.TryGetValue(licenseContextKey, out string machineContextValue) &&
                    NullStringComparer.AreEqual(licenseContextKvp.Value, machineContextValue))
                {
                    // Values match when equal or when both are null or empty, per
                    // NullStringComparer; anything else, including a failed lookup, falls into the
                    // switch.
                    continue;
                }

                switch (licenseContextKey)
                {
                    // On Windows a MachineBinding1 mismatch does not set the legacy error when the
                    // license also carries MachineBinding5 and that MAC address is present on
                    // Windows 10 or later, though it is still listed as a difference; otherwise it
                    // is a legacy error.
                    case "Legacy.MachineBinding1":
                    {
                        if (PlatformHelper.RuntimeInfo.IsWindows &&
                            entitlementGroupProperties.TryGetValue("Legacy.MachineBinding5", out string machineBinding5Value))
                        {
                            if (!macAddressMatch.HasValue)
                            {
                                macAddressMatch = IsWindows10MachineBinding5Valid(machineBinding5Value);
                            }

                            // The OR keeps an error raised by an earlier key from being cleared.
                            isLegacyMachineBindingError = isLegacyMachineBindingError || !macAddressMatch.Value;
                        }
                        else
                        {
                            isLegacyMachineBindingError = true;
                        }
                        break;
                    }

                    case "Legacy.MachineBinding2":
                    {
                        // Both checks in this case only log diagnostic details; any
                        // MachineBinding2 mismatch is a legacy error regardless.
                        if (PlatformHelper.RuntimeInfo.IsWindows && machineContextValue != null && licenseContextKvp.Value == Unity.Licensing.EntitlementContext.LegacyLicense.WindowsLegacyMachineBindings.FlipAndCodeBytes(machineContextValue))
                        {
                            m_Logger.LogInformation("Hard disk serials flipped pairwise: {licenseContextKvp.Value} vs. {MachineContextValue}", licenseContextKvp.Value, machineContextValue);
                        }

                        if (PlatformHelper.RuntimeInfo.IsOSX &&
                            machineContextValue != null &&
                            machineContextValue.Length == 0 &&
                            entitlementGroupProperties.TryGetValue("Legacy.MachineBinding5", out string legacyLicenseMachineBinding5ContextValue) &&
                            legacyLicenseMachineBinding5ContextValue.Length != 0)
                        {
                            m_Logger.LogInformation("Machine binding 2 is empty");
                        }

                        isLegacyMachineBindingError = true;
                        break;
                    }
                    case "Legacy.MachineBinding4":
                    {
                        // A MachineBinding4 mismatch counts as an error only on Windows; elsewhere
                        // it is just listed as a difference.
                        if (PlatformHelper.RuntimeInfo.IsWindows)
                        {
                            isLegacyMachineBindingError = true;
                        }
                        break;
                    }
                    case "Legacy.MachineBinding5":
                    {
                        if (PlatformHelper.RuntimeInfo.IsWindows)
                        {
                            if (!macAddressMatch.HasValue)
                            {
                                macAddressMatch = IsWindows10MachineBinding5Valid(licenseContextKvp.Value);
                            }

                            isLegacyMachineBindingError = isLegacyMachineBindingError || !macAddressMatch.Value;
                        }
                        else if (PlatformHelper.RuntimeInfo.IsOSX)
                        {
                            // On macOS the outcome depends on whether the license's MAC address
                            // appears in the context's MAC list.
                            isLegacyMachineBindingError = !HasMacAddress(licenseContextKvp.Value);
                        }
                        break;
                    }
                    // A FirstPhysicalAddress mismatch passes if the address is found in the
                    // context MAC list; the continue then moves to the next key, skipping the
                    // difference log and mismatch record below.
                    case "FirstPhysicalAddress":
                        if (HasMacAddressFirstPhysicalAddress(licenseContextKvp.Value))
                        {
                            continue;
                        }

                        hasAdditionalContextBindingError = true;
                        break;

                    default:
                        // Any other known key with a differing value is a non-legacy binding
                        // error.
                        hasAdditionalContextBindingError = true;
                        break;
                }

                // Reached for every unforgiven mismatch and also for forgiven legacy ones, so the
                // log and record can list differences even when the method returns true.
                differences.Add($"{licenseContextKvp.Key}: License value ({licenseContextKvp.Value ?? "NULL"}) != Current context ({machineContextValue ?? "NULL"})");

                contextValidation?.AddError(licenseContextKvp.Key, machineContextValue, licenseContextKvp.Value);
            }

#pragma warning disable CA1416
            if (differences.Any())
            {
                m_Logger.LogWarning("The following fields of your context don't match:\n\t" + string.Join("\n\t", differences));
            }

            // Legacy errors are checked first, so when both kinds occur only the legacy flag is
            // set on the record.
            if (isLegacyMachineBindingError)
            {
                m_Logger.LogError("Legacy MachineBinding validation failed");
                contextValidation?.SetLegacyFail();
                return false;
            }

            if (hasAdditionalContextBindingError)
            {
                m_Logger.LogError("Context validation failed");
                contextValidation?.SetNonLegacyFail();
                return false;
            }

            // Example: a license requiring only two keys the provider does not know passes here,
            // and each of its entries is recorded as a mismatch with a placeholder context value.
            // An empty RequiredContext also reaches this branch but records nothing.
            if (numberMatchedKeys == 0)
            {
                m_Logger.LogWarning("License marked as valid without any known context keys");
                contextValidation?.SetNoLicenseContextKeySupported(entitlementGroupProperties);
            }

            return true;
        }

        /// <summary>
        /// Returns true only on Windows 10 or later when the given MAC address is in the context
        /// MAC list; a missing address is logged even on older Windows.
        /// </summary>
        private bool IsWindows10MachineBinding5Valid(string macAddress)
        {
            if (!PlatformHelper.RuntimeInfo.IsWindows)
            {
                return false;
            }

            bool macAddressFound = HasMacAddress(macAddress);
            if (!macAddressFound)
            {
                m_Logger.LogInformation("MAC address {MacAddress} not found on system!", macAddress);
            }

            return PlatformHelper.RuntimeInfo.IsWindows10OrGreater & macAddressFound;
        }

        /// <summary>
        /// Compute validation errors for a given entitled group (they will be appended to the current list of ValidationErrors)
        /// </summary>
        /// <param name="entitlementGroup"></param>
        public void ComputeValidationErrors(IEntitlementGroup entitlementGroup)
        {
            // End-date and update-date expiry are exclusive: an expired ValidTo hides an expired
            // UpdateDate.
            if (entitlementGroup.IsEndDateExpired())
            {
                // Subscriptions have the ValidTo parameter set to a finite value
                // This disappears when the subscription is renewed or dies
                entitlementGroup.ValidationErrors.Add(EntitlementGroupError.LicenseGroupIsExpired);
            }
            else if (entitlementGroup.IsUpdateDateExpired())
            {
                // UpdateDate is another validity check, which can be set separately from the ValidTo subscription end.
                entitlementGroup.ValidationErrors.Add(EntitlementGroupError.LicenseGroupOfflineValidityPeriodIsExpired);
            }

            if (entitlementGroup.ValidFrom.HasValue)
            {
                var date = entitlementGroup.ValidFrom.Value;
                // A start date later than now is reported independently of the expiry checks.
                if (date > DateTime.UtcNow)
                {
                    entitlementGroup.ValidationErrors.Add(EntitlementGroupError.LicenseGroupStartInFuture);
                }
            }

            // Runs the binding check without a record, so the single LicenseInvalidBindings error
            // stands for any kind of binding failure.
            if (!IsValidInContext(entitlementGroup))
            {
                entitlementGroup.ValidationErrors.Add(EntitlementGroupError.LicenseInvalidBindings);
            }
        }

        private bool HasMacAddress(string macAddress)
        {
            // Plain substring search on the provider's MAC string; false when the provider has no
            // Context.MacAddresses entry.
            return m_ContextProvider.TryGetValue("Context.MacAddresses", out string contextMacAddresses) && contextMacAddresses.Contains(macAddress);
        }

        private bool HasMacAddressFirstPhysicalAddress(string macAddress)
        {
            if (!m_ContextProvider.TryGetValue("Context.MacAddresses", out string contextMacAddresses))
            {
                return false;
            }

            // try exact match first
            if (contextMacAddresses.Contains(macAddress))
            {
                return true;
            }

            // otherwise lose the colon separators and try again
            string contextMacAddressesFixed = contextMacAddresses.Replace(":", string.Empty).ToUpperInvariant();
            // The fallback strips colons and uppercases only the context side, so the license
            // value must already be colon-free uppercase to match here, e.g. license 001A2B
            // matches context 00:1a:2b.
            return contextMacAddressesFixed.Contains(macAddress);
        }
    }
}
