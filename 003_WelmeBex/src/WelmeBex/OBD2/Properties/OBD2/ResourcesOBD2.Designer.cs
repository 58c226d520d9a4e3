using System.Globalization;
using System.Resources;
using System.Runtime.CompilerServices;

namespace WelmeBex.OBD2.Properties.OBD2;

public class ResourcesOBD2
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

    public static string MonitorStatus_BoostPressure
    {
        get;
    }

    public static string MonitorStatus_Catalyst
    {
        get;
    }

    public static string MonitorStatus_ColdStartEmissionReductionSystem
    {
        get;
    }

    public static string MonitorStatus_ComprehensiveComponent
    {
        get;
    }

    public static string MonitorStatus_CrankcaseVentilationSystem
    {
        get;
    }

    public static string MonitorStatus_DirectOzoneReductionSystem
    {
        get;
    }

    public static string MonitorStatus_EGRSystem
    {
        get;
    }

    public static string MonitorStatus_EGRVVTSystem
    {
        get;
    }

    public static string MonitorStatus_EngineCoolingSystem
    {
        get;
    }

    public static string MonitorStatus_EvapSystem
    {
        get;
    }

    public static string MonitorStatus_ExhaustGasSensor
    {
        get;
    }

    public static string MonitorStatus_FuelSystem
    {
        get;
    }

    public static string MonitorStatus_GasolineParticulateFilter
    {
        get;
    }

    public static string MonitorStatus_HeatedCatalyst
    {
        get;
    }

    public static string MonitorStatus_Misfire
    {
        get;
    }

    public static string MonitorStatus_NMHCCatalyst
    {
        get;
    }

    public static string MonitorStatus_NOxAdsorberSystem
    {
        get;
    }

    public static string MonitorStatus_NOxAftertreatment
    {
        get;
    }

    public static string MonitorStatus_NOxCatalyst
    {
        get;
    }

    public static string MonitorStatus_OtherSystem
    {
        get;
    }

    public static string MonitorStatus_OxygenSensor
    {
        get;
    }

    public static string MonitorStatus_OxygenSensorHeater
    {
        get;
    }

    public static string MonitorStatus_PMFilter
    {
        get;
    }

    public static string MonitorStatus_SecondaryAirSystem
    {
        get;
    }

    public static string MonitorStatus_VVTSystem
    {
        get;
    }

    public static string TroubleCodeStatus_Confirmed
    {
        get;
    }

    public static string TroubleCodeStatus_Current
    {
        get;
    }

    public static string TroubleCodeStatus_Historical
    {
        get;
    }

    public static string TroubleCodeStatus_Pending
    {
        get;
    }

    public static string TroubleCodeStatus_Permanent
    {
        get;
    }
}
