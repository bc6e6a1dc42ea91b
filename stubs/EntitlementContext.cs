// Stand-in for the outside Unity.Licensing.EntitlementContext namespace: the machine context that
// the library's caller hands in, and the one legacy helper the library calls.
using System.Collections.Generic;
using System.Text;

namespace Unity.Licensing.EntitlementContext
{
    /// <summary>
    /// The machine's context: its key names and their values.
    /// </summary>
    public interface IContextProvider
    {
        IEnumerable<string> Keys { get; }

        bool TryGetValue(string key, out string value);
    }
}

namespace Unity.Licensing.EntitlementContext.LegacyLicense
{
    public static class WindowsLegacyMachineBindings
    {
        /// <summary>
        /// Swaps each pair of characters; a last odd character stays where it is.
        /// </summary>
        public static string FlipAndCodeBytes(string value)
        {
            var flipped = new StringBuilder(value);
            for (var i = 0; i + 1 < flipped.Length; i += 2)
            {
                (flipped[i], flipped[i + 1]) = (flipped[i + 1], flipped[i]);
            }

            return flipped.ToString();
        }
    }
}
