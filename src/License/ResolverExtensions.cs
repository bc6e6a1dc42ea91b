/*
 * Extension methods that look up entitlements on an IResolver or an IEntitlementGroup, check
 * identifiers against two fixed sets, and convert XML entitlements. FindActiveEntitlements takes
 * the groups that are valid in context and valid at the current UTC time. It asks each group to
 * match the requests still unresolved, then narrows that set after every group. The group-level
 * FindEntitlements does the matching, by exact case-insensitive name or a trailing ".*" wildcard.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Unity.Licensing.EntitlementResolver.License.Xml.Schema;
using Unity.Licensing.EntitlementResolver.Package.Xml.Schema;

namespace Unity.Licensing.EntitlementResolver.License;

public static class ResolverExtensions
{
    public static IReadOnlyCollection<Entitlement> FindActiveEntitlements(this IResolver resolver,
        params string[] entitlements)
    {
        // end result stuff
        var foundEntitlements = new HashSet<Entitlement>();

        // Case-insensitive so that ExceptWith below drops a request however the group spells the
        // identifier. A wildcard request such as "com.unity.editor.*" is never removed, because no
        // found identifier equals the pattern, so it keeps every remaining active group searched.
        ISet<string> unresolvedEntitlements = new HashSet<string>(entitlements, StringComparer.InvariantCultureIgnoreCase);
        
        foreach (var entitlementGroup in resolver.GetAllActiveEntitlementGroupsValidInContext(DateTime.UtcNow))
        {
            // The live set is passed in, and it is read here before ExceptWith changes it. With no
            // identifiers requested the set is empty, so this group returns all of its
            // entitlements and the Count check below stops after this first group.
            var groupFoundEntitlements = entitlementGroup.FindEntitlements(unresolvedEntitlements);

            // unify old and new found stuff into a final list
            foundEntitlements.UnionWith(groupFoundEntitlements);

            // remove new found stuff from the input
            unresolvedEntitlements.ExceptWith(groupFoundEntitlements.Select(e => e.Identifier));

            if (unresolvedEntitlements.Count < 1)
            {
                break;
            }
        }
        return new ReadOnlyCollection<Entitlement>(foundEntitlements.ToList());
    }

    public static IReadOnlyCollection<Entitlement> FindEntitlements(this IEntitlementGroup group, params string[] entitlements)
    {
        // Uses the default case-sensitive comparer, so requests that differ only in case stay
        // separate. No arguments gives an empty set, which returns every entitlement of the group.
        return group.FindEntitlements(new HashSet<string>(entitlements));
    }
    public static IReadOnlyCollection<Entitlement> FindEntitlements(this IEntitlementGroup group, ISet<string> entitlements = null)
    {
        if( entitlements == null || entitlements.Count < 1)
        {
            return new ReadOnlyCollection<Entitlement>(group.Entitlements.ToList()); 
        }

        // A Collection keeps duplicates, so an entitlement matched by two requests appears twice.
        // For example, "com.unity.editor" and "com.unity.editor.*" both match "com.unity.editor".
        var result = new Collection<Entitlement>();
        
        foreach (var entitlement in entitlements)
        {
            if (string.IsNullOrWhiteSpace(entitlement))
            {
                throw new ArgumentException("Invalid entitlement requested (null or empty)");
            }

            var isWildcardEntitlement = false;
            var entitlementName = entitlement;
            var wildcardIndex = entitlementName.IndexOf('*');

            if (wildcardIndex >= 0)
            {
                // A wildcard is accepted only as the last character, directly after a '.'. The
                // Length check comes first because for "*" alone wildcardIndex - 1 is -1, and
                // indexing with it would throw.
                if ((entitlementName.Length == 1) || ((wildcardIndex != entitlementName.Length - 1) || entitlementName[wildcardIndex - 1] != '.'))
                {
                    throw new ArgumentException("Invalid entitlement requested: " + entitlement + ". Wildcard must follow '.' character", nameof(entitlements));
                }

                // Drops the ".*". For "com.unity.editor.*" (length 18, '*' at index 17) the prefix
                // is "com.unity.editor". That prefix then matches the name itself and any name
                // starting with "com.unity.editor.".
                entitlementName = entitlementName.Substring(0, wildcardIndex - 1);
                isWildcardEntitlement = true;
            }
            foreach (var groupEntitlement in group.Entitlements)
            {
                var groupEntitlementName = groupEntitlement.Identifier;
                // The exact match ignores case, but the wildcard test on the next branch uses
                // culture-sensitive StartsWith, which is case-sensitive.
                if (groupEntitlementName.Equals(entitlementName, StringComparison.InvariantCultureIgnoreCase))
                {              
                    result.Add(groupEntitlement);
                }
                else if (isWildcardEntitlement && groupEntitlementName.StartsWith(entitlementName + "."))
                {
                    result.Add(groupEntitlement);
                }
            }
        }

        return result;
    }

    /// <summary>
    /// Built with the default comparer, so IsEditorEntitlement and IsProductEntitlement match
    /// exact, case-sensitive identifiers only, with no wildcard support.
    /// </summary>
    private static readonly ISet<string> k_EditorEntitlements = new HashSet<string>
    {
        "com.unity.editor",
        "com.unity.editor.ui",
        "com.unity.editor.headless",
        "com.unity.editor.cluster",
        "com.unity.editor.dark-skin",
        "com.unity.editor.disable-editor-analytics",
        "com.unity.editor.disable-splash-screen",
        "com.unity.editor.legacy.embedded",
        "com.unity.editor.legacy.pro",
        "com.unity.editor.legacy.team-license",
        "com.unity.editor.platforms.android",
        "com.unity.editor.platforms.android.pro",
        "com.unity.editor.platforms.ios",
        "com.unity.editor.platforms.ios.pro",
        "com.unity.editor.platforms.nintendo3ds",
        "com.unity.editor.platforms.ps4",
        "com.unity.editor.platforms.uwp",
        "com.unity.editor.platforms.uwp.pro",
        "com.unity.editor.platforms.vita",
        "com.unity.editor.platforms.pzazz",
        "com.unity.editor.platforms.xboxone",
        "com.unity.editor.watermarks.disable",
        "com.unity.editor.watermarks.edu",
        "com.unity.editor.watermarks.prototyping",
        "com.unity.editor.watermarks.trial",
        "com.unity.editor.time-limited-license"
    };

    private static readonly ISet<string> k_ArtEngineEntitlements = new HashSet<string>
    {
        "com.unity.artengine.editor.ui",
        "com.unity.artengine.editor.trial",
        "com.unity.artengine.editor.batch",
        "com.unity.artengine.editor.offline"
    };

    public static bool IsProductEntitlement(this IResolver resolver, string entitlement)
    {
        return IsEditorEntitlement(resolver, entitlement) || IsArtEngineEntitlement(resolver, entitlement);
    }

    public static bool IsEditorEntitlement(this IResolver resolver, string entitlement)
    {
        return k_EditorEntitlements.Contains(entitlement);
    }

    private static bool IsArtEngineEntitlement(this IResolver resolver, string entitlement)
    {
        return k_ArtEngineEntitlements.Contains(entitlement);
    }

    public static Entitlement ToEntitlement(this Unity.Licensing.EntitlementResolver.License.Xml.Schema.Entitlement xmlEntitlement)
    {
        // A Count that is missing or not an integer becomes 1; "3" gives 3.
        return new Entitlement(xmlEntitlement.Id, int.TryParse(xmlEntitlement.Count, out var countNum) ? countNum : 1, xmlEntitlement.Any);
    }

    public static bool HasActiveEntitlementGroup(this IResolver resolver)
    {
        // Reads GetAllEntitlementGroups rather than the in-context list the other lookups use, so
        // a group valid now but not in context still counts.
        return resolver.GetAllEntitlementGroups().Any(entitlementGroup => entitlementGroup.IsValidAt(DateTime.UtcNow));
    }

    public static IEnumerable<IEntitlementGroup> GetAllActiveEntitlementGroupsValidInContext(this IResolver resolver, DateTime utcTime)
    {
        // Deferred: the filter runs when the caller enumerates, and it compares against the
        // utcTime passed in rather than the current time.
        return resolver.GetAllEntitlementGroupsValidInContext().Where(entitlementGroup => entitlementGroup.IsValidAt(utcTime));
    }

    public static IEnumerable<string> GetAllEntitlementGroupIds(this IResolver resolver)
    {
        return resolver.GetAllEntitlementGroupsValidInContext().Select(e=>e.Identifier);
    }


    /// <summary>
    /// Gets all entitlement groups from license data filtered by license type. The length of license Id should not be used as a definition of a license type, because it might change.
    /// </summary>
    /// <param name="resolver"></param>
    /// <param name="licenseType"></param>
    /// <returns>IEnumerable of entitlement groups of a certain license type or null</returns>
    public static IEnumerable<IEntitlementGroup> GetAllEntitlementGroupsValidInContextByType(this IResolver resolver, LicenseType licenseType)
    {
        if (resolver == null)
        {
            return null;
        }

        return resolver.GetAllEntitlementGroupsValidInContext().Where(entitlementGroup => entitlementGroup.LicenseType == licenseType);
    }
}
