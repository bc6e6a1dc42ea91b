/*
 * Read-only entitlement fields from an activation licence; ValidTo may be null.
 */
using System;

namespace Unity.Licensing.EntitlementResolver.Ulf
{
    public interface IUlfEntitlement
    {
        string Ns { get; }
        string Tag { get; }
        string Type { get; }
        DateTime? ValidTo { get; }
    }
}
