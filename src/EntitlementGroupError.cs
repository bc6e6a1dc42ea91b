/*
 * Error kinds a group can carry: expiry, future start, bad bindings, revocation, duplication.
 */
namespace Unity.Licensing.EntitlementResolver
{
    public enum EntitlementGroupError
    {
        LicenseGroupIsExpired,
        LicenseGroupOfflineValidityPeriodIsExpired,
        LicenseGroupStartInFuture,
        LicenseInvalidBindings,
        RevokedEntitlementGroup,
        DuplicateEntitlementGroup
    }
}
