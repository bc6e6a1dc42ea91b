/*
 * Defines a field attribute that carries an entitlement name; because multiple uses are allowed,
 * one field can map to several names.
 */
using System;

namespace Unity.Licensing.EntitlementResolver.Ulf
{
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]    
    public sealed class EntitlementMappingAttribute : Attribute        
    {
        public EntitlementMappingAttribute(string entitlementName)
        {
            EntitlementName = entitlementName;
        }

        public string EntitlementName { get; }
    }
}
