/*
 * Gives typed access to the connection pair's texts, looking each one up by name in the embedded
 * resources every time it is read.
 */
using System.Globalization;
using System.Resources;

namespace SelsaRen.Diff.Integration.Properties
{
    /// <summary>The connection pair's texts, from ControlStrings.resx.</summary>
    internal static class ControlStrings
    {
        private static ResourceManager s_resourceManager;

        internal static ResourceManager ResourceManager
        {
            get
            {
                // Created on first use; the base name must match the embedded resource's full
                // name, or every lookup throws.
                if (s_resourceManager == null)
                    s_resourceManager = new ResourceManager("SelsaRen.Diff.Integration.Properties.ControlStrings", typeof(ControlStrings).Assembly);
                return s_resourceManager;
            }
        }

        /// <summary>
        /// While this is null, lookups use the current thread's UI culture.
        /// </summary>
        internal static CultureInfo Culture { get; set; }

        internal static string ShowSystemDatabases { get { return ResourceManager.GetString("ShowSystemDatabases", Culture); } }
        internal static string Clone { get { return ResourceManager.GetString("Clone", Culture); } }
        internal static string Source { get { return ResourceManager.GetString("Source", Culture); } }
        internal static string Destination { get { return ResourceManager.GetString("Destination", Culture); } }
    }
}
