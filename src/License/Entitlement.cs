/*
 * Holds one entitlement's identifier, count and optional custom XML, with value equality:
 * identifier case-insensitive, custom XML compared by OuterXml ignoring case, and count exact.
 */
using System;
using System.Xml;

namespace Unity.Licensing.EntitlementResolver.License;

public class Entitlement
{
    public Entitlement(string identifier)
    {
        Identifier = identifier;
        // A bare identifier grants a single unit.
        Count = 1;
    }

    public Entitlement(string identifier, int count, XmlElement customData = null)
    {
        Identifier = identifier;
        Count = count;
        CustomData = customData;
    }

    public string Identifier { get; }
    public int Count { get; }
    public XmlElement CustomData { get; }

    private bool Equals(Entitlement other)
    {
        // Custom data matches only when both are null or both OuterXml strings match; one null and
        // one set is never equal. Example: "COM.UNITY.EDITOR" count 1 equals "com.unity.editor"
        // count 1, but not count 2.
        return
            string.Equals(Identifier, other.Identifier, StringComparison.OrdinalIgnoreCase) &&
            (
                CustomData != null && other.CustomData != null &&
                CustomData.OuterXml.Equals(other.CustomData.OuterXml, StringComparison.OrdinalIgnoreCase) ||

                CustomData == null && other.CustomData == null
            )
            && Count == other.Count;
    }


    public override bool Equals(object obj)
    {
        if (ReferenceEquals(null, obj)) return false;
        if (ReferenceEquals(this, obj)) return true;
        // Exact type check, so a subclass instance never equals a base instance.
        if (obj.GetType() != GetType()) return false;
        return Equals((Entitlement)obj);
    }

    public override int GetHashCode()
    {
        // Hashes with the same case-insensitive comparer as Equals, so equal entitlements hash
        // alike.
        return HashCode.Combine(Identifier == null ? 0 : StringComparer.OrdinalIgnoreCase.GetHashCode(Identifier),
            CustomData == null ? 0 : StringComparer.OrdinalIgnoreCase.GetHashCode(CustomData.OuterXml), Count);
    }

    public static bool operator ==(Entitlement left, Entitlement right)
    {
        // object.Equals handles either side being null before calling the override.
        return Equals(left, right);
    }

    public static bool operator !=(Entitlement left, Entitlement right)
    {
        return !Equals(left, right);
    }

    public override string ToString()
    {
        return $"{nameof(Identifier)}: {Identifier}, {nameof(Count)}: {Count}";
    }
}
