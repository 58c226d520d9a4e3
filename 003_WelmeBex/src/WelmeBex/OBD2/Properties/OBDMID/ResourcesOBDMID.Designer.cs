using System.Globalization;
using System.Resources;
using System.Runtime.CompilerServices;

namespace WelmeBex.OBD2.Properties.OBDMID;

public class ResourcesOBDMID
{
    private static ResourceManager resourceMan;
    private static CultureInfo resourceCulture;

    public static ResourceManager ResourceManager
    {
        get;
    }

    public static CultureInfo Culture
    {
        get;
    }
}
