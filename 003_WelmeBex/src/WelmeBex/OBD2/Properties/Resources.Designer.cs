using System.Globalization;
using System.Resources;
using System.Runtime.CompilerServices;

namespace WelmeBex.OBD2.Properties;

internal class Resources
{
    private static ResourceManager resourceMan;
    private static CultureInfo resourceCulture;

    internal static ResourceManager ResourceManager
    {
        get;
    }

    internal static string Readiness
    {
        get;
    }

    internal static byte[] DtcDatabase
    {
        get;
    }

    internal static string DtcDatabaseManifest
    {
        get;
    }

    internal static byte[] DtcDatabase_cs
    {
        get;
    }

    internal static byte[] DtcDatabase_el
    {
        get;
    }
}
