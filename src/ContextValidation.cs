/*
 * Holds the outcome of checking one entitlement group's bindings against the machine context: a
 * list of mismatched keys, plus flags that ContextValidator sets while walking the group's
 * required context. IsValid depends only on the two failure flags, and the flags about missing or
 * unsupported keys are informational.
 */
using System.Collections.Generic;
using System.Linq;
using Unity.Licensing.EntitlementResolver.License;
using Unity.Licensing.EntitlementResolver.License.Xml.Schema;

namespace Unity.Licensing.EntitlementResolver
{
    public class ContextValidation
    {
        public IList<BindingMismatch> BindingMismatches { get; } = new List<BindingMismatch>();

        public ContextValidation(IEntitlementGroup entitlementGroup)
        {
            m_EntitlementGroup = entitlementGroup;
        }

        /// <summary>
        /// True when any entitlement in the group carries the licensing server floating identifier.
        /// </summary>
        public bool IsServerLicense => m_EntitlementGroup.Entitlements.Any(x =>
            x.Identifier == LicensingServerFloatingEntitlementId);

        public LicenseType? LicenseType => m_EntitlementGroup.LicenseType;
        public bool NoKeyInLicenseContext { get; set; } = false;
        public bool NoLicenseContextKeySupported { get; set; } = false;
        public bool IsLegacyMachineBindingFailedValidation { get; set; } = false;
        public bool IsNonLegacyMachineBindingRelatedFailedValidation { get; set; } = false;

        public bool IsValid => !IsLegacyMachineBindingFailedValidation && !IsNonLegacyMachineBindingRelatedFailedValidation;

        public void AddError(string key, string contextValue, string licenseValue)
        {
            BindingMismatches.Add(new BindingMismatch(key, contextValue, licenseValue));
        }

        public void SetLegacyFail()
        {
            IsLegacyMachineBindingFailedValidation = true;
        }

        public void SetNonLegacyFail()
        {
            IsNonLegacyMachineBindingRelatedFailedValidation = true;
        }

        /// <summary>
        /// Sets the flag and records every license context entry as a mismatch whose context value
        /// is a fixed placeholder, because none of the keys were known. An empty dictionary records
        /// nothing but still sets the flag.
        /// </summary>
        public void SetNoLicenseContextKeySupported(Dictionary<string, string> licenseContext)
        {
            NoLicenseContextKeySupported = true;
            foreach (KeyValuePair<string, string> kvp in licenseContext)
            {
                AddError(kvp.Key, UnknownContextKey, kvp.Value);
            }
        }

        public void SetNoKeyInLicenseContext(bool emptyContext)
        {
            // Assigns rather than only setting, so a false argument clears an earlier true.
            NoKeyInLicenseContext = emptyContext;
        }

        /// <summary>
        /// Mutable value type: copying an element out of BindingMismatches and changing it leaves
        /// the stored entry unchanged.
        /// </summary>
        public struct BindingMismatch
        {
            public BindingMismatch(string key, string contextValue, string licenseValue)
            {
                Key = key;
                ContextValue = contextValue;
                LicenseValue = licenseValue;
            }

            public string Key { get; set; }
            public string ContextValue { get; set; }
            public string LicenseValue { get; set; }
        }

        private const string LicensingServerFloatingEntitlementId = "com.unity.services.licensing.floating";
        private const string UnknownContextKey = "UnknownContextKey";
        private IEntitlementGroup m_EntitlementGroup;
    }
}
