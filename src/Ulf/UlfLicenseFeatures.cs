namespace Unity.Licensing.EntitlementResolver.Ulf
{
    /// <summary>
    /// The feature numbers an activation licence file lists under Features, with the entitlements
    /// each one grants.
    /// </summary>
    public enum UlfLicenseFeatures
    {
        [EntitlementMapping("com.unity.editor")]
        [EntitlementMapping("com.unity.editor.ui")]
        [EntitlementMapping("com.unity.editor.legacy.pro")]
        Pro = 0,

        [EntitlementMapping("com.unity.editor")]
        [EntitlementMapping("com.unity.editor.ui")]
        [EntitlementMapping("com.unity.editor.watermarks.edu")]
        EduForStudents = 20,

        [EntitlementMapping("com.unity.editor")]
        [EntitlementMapping("com.unity.editor.ui")]
        [EntitlementMapping("com.unity.editor.watermarks.trial")]
        Trial = 50,

        [EntitlementMapping("com.unity.editor")]
        [EntitlementMapping("com.unity.editor.ui")]
        Ads = 62
    }
}
