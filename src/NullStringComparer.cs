namespace Unity.Licensing.EntitlementResolver
{
    internal static class NullStringComparer
    {
        public static bool AreEqual(string a, string b)
        {
            // Empty and null are treated the same; two empties are equal, one empty and one text
            // are not.
            if (string.IsNullOrEmpty(a) || string.IsNullOrEmpty(b))
            {
                // If either value is null, then both must be null or empty.
                return string.IsNullOrEmpty(a) && string.IsNullOrEmpty(b);
            }
            return a == b;
        }
    }
}
