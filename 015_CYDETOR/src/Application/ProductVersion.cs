using System;
using System.Reflection;

namespace CYDETOR.Application
{
    /// <summary>
    /// The running product's version, from the version of the program's entry assembly (this
    /// library's when there is none, e.g. under a test runner).
    /// </summary>
    public static class ProductVersion
    {
        private static Version GetVersion()
        {
            Assembly assembly = Assembly.GetEntryAssembly();
            if (assembly == null)
                assembly = typeof(ProductVersion).Assembly;
            Version version = assembly.GetName().Version;
            return version == null ? new Version(0, 0, 0, 0) : version;
        }

        /// <summary>
        /// All four parts, e.g. "1.9.2.41"; the form the network sessions compare with
        /// StringHelper.CompareVersionString.
        /// </summary>
        public static string GetFullProductVersion()
        {
            return GetVersion().ToString(4);
        }

        /// <summary>
        /// Major and minor only, e.g. "1.9".
        /// </summary>
        public static string GetMajorMinorProductVersion()
        {
            return GetVersion().ToString(2);
        }

        /// <summary>
        /// The full version followed by an edition suffix, e.g. "1.9.2.41e"; an empty suffix gives
        /// the full version.
        /// </summary>
        public static string GetCompleteProductVersion(string suffix)
        {
            return GetFullProductVersion() + (suffix ?? "");
        }
    }
}
