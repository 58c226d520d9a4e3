using System.Globalization;
using System.Resources;
using System.Runtime.CompilerServices;

namespace WelmeBex.OBD2.Properties.PID;

public class ResourcesPID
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

    public static string IntakeManifoldPressure
    {
        get;
    }

    public static string MassAirFlowRate
    {
        get;
    }
}
