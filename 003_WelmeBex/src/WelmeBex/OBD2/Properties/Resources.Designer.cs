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

    internal static CultureInfo Culture
    {
        get => resourceCulture;
        set => resourceCulture = value;
    }

    internal static string DataErrorOccurredText => "A data error occurred.";

    internal static string ConnectingCanceledMessage => "Connecting was canceled.";

    internal static string NotConnectedMessage => "Not connected.";

    internal static string ConstantText => "Constant";

    /// <summary>
    /// The emission readiness standards, from the embedded Readiness.txt.
    /// </summary>
    internal static string Readiness
    {
        get
        {
            using var reader = new System.IO.StreamReader(typeof(Resources).Assembly.GetManifestResourceStream("WelmeBex.OBD2.Properties.Readiness.txt"));
            return reader.ReadToEnd();
        }
    }

    /// <summary>
    /// The text of a code that has no generic description: its meaning is the manufacturer's.
    /// </summary>
    internal static string ManufacturerDefinedText => "Manufacturer defined code";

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
