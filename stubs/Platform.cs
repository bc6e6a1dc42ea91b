// Stand-in for the outside Unity.Licensing.Platform namespaces: only the members this library
// calls, answered from the running system.
using System;
using System.IO;

namespace Unity.Licensing.Platform
{
    public static class PlatformHelper
    {
        public static class RuntimeInfo
        {
            public static bool IsWindows => OperatingSystem.IsWindows();

            public static bool IsOSX => OperatingSystem.IsMacOS();

            public static bool IsWindows10OrGreater => OperatingSystem.IsWindowsVersionAtLeast(10);
        }
    }

    public static class CommonUtils
    {
        /// <summary>
        /// Turns the five predefined XML entities back into their characters; &amp;amp; goes last so
        /// that an escaped entity stays one level escaped.
        /// </summary>
        public static string FormatXmlUnEscape(this string value)
        {
            if (value == null)
            {
                return null;
            }

            return value.Replace("&lt;", "<")
                .Replace("&gt;", ">")
                .Replace("&quot;", "\"")
                .Replace("&apos;", "'")
                .Replace("&amp;", "&");
        }
    }
}

namespace Unity.Licensing.Platform.FileSystem
{
    public static class UnityPaths
    {
        /// <summary>
        /// The default place of the machine's activation licence file.
        /// </summary>
        public static string UlfLicensePath =>
            Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Unity", "Unity_lic.ulf");
    }
}
