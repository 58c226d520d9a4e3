using System.Globalization;
using System.Resources;
using System.Runtime.CompilerServices;

namespace WelmeBex.OBD2.Properties.InfoType;

internal class ResourcesInfoType
{
    private static ResourceManager resourceMan;
    private static CultureInfo resourceCulture;

    internal static ResourceManager ResourceManager
    {
        get;
    }

    internal static CultureInfo Culture
    {
        get;
    }
}
