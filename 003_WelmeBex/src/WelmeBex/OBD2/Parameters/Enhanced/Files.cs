/*
 * Exposes two static string properties and a static ResourceManager, alongside private static
 * ResourceManager and CultureInfo fields.
 */
using System.Globalization;
using System.Resources;

namespace WelmeBex.OBD2.Parameters.Enhanced
{
    internal class Files
    {
        internal static string Ford
        {
            get;
        }

        internal static string GM
        {
            get;
        }

        internal static ResourceManager ResourceManager
        {
            get;
        }

        private static ResourceManager resourceMan;

        private static CultureInfo resourceCulture;
    }
}
