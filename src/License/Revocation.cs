/*
 * Holds a revocation id and reason, with value equality on the id alone.
 */
using System;

namespace Unity.Licensing.EntitlementResolver.License;

public class Revocation
{
    public Revocation(string revocationId, string reason)
    {
        RevocationId = revocationId;
        Reason = reason;
    }

    public string RevocationId { get; }
    public string Reason { get; }

    protected bool Equals(Revocation other)
    {
        // Reason is ignored, and ids compare ordinally; two null ids count as equal.
        return string.Equals(RevocationId, other.RevocationId);
    }

    public override bool Equals(object obj)
    {
        if (ReferenceEquals(null, obj)) return false;
        if (ReferenceEquals(this, obj)) return true;
        // An exact type match is required, so a subclass never equals a base instance.
        if (obj.GetType() != GetType()) return false;
        return Equals((Revocation)obj);
    }

    public override int GetHashCode()
    {
        return RevocationId == null ? 0 : RevocationId.GetHashCode();
    }

    public static bool operator ==(Revocation left, Revocation right)
    {
        // object.Equals handles null operands itself, so null == null is true.
        return Equals(left, right);
    }

    public static bool operator !=(Revocation left, Revocation right)
    {
        return !Equals(left, right);
    }
}
