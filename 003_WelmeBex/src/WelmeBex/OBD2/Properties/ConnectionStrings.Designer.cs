using System.Globalization;
using System.Resources;
using System.Runtime.CompilerServices;

namespace WelmeBex.OBD2.Properties;

internal class ConnectionStrings
{
    private static ResourceManager resourceMan;
    private static CultureInfo resourceCulture;

    internal static ResourceManager ResourceManager
    {
        get;
    }

    internal static string BluetoothLENotEnabledErrorResolution
    {
        get;
    }

    internal static string BluetoothLENotSupportedOnDeviceErrorMessage
    {
        get;
    }

    internal static string BluetoothLENotSupportedOnDeviceErrorResolution
    {
        get;
    }

    internal static string BluetoothNotAuthorizedErrorResolution
    {
        get;
    }

    internal static string BluetoothNotEnabledErrorMessage
    {
        get;
    }

    internal static string ConnectedToScantoolButNotVehicleErrorMessage
    {
        get;
    }

    internal static string ConnectedToScantoolButNotVehicleResolution
    {
        get;
    }

    internal static string ConnectingTimeoutErrorMessage
    {
        get;
    }

    internal static string DataErrorOccurredText
    {
        get;
    }

    internal static string DiscoveredBluetoothLEServicesDoNotMatchExpectedServicesErrorMessage
    {
        get;
    }

    internal static string ECUCommunicationErrorMessage
    {
        get;
    }

    internal static string ECUCommunicationErrorResolution
    {
        get;
    }

    internal static string ELM327Version1p4OrLaterCommandSetRequiredText
    {
        get;
    }

    internal static string ELM327Version2p0OrLaterCommandSetRequiredText
    {
        get;
    }

    internal static string ErrorConnectingBluetoothLEResolutionAndroidIxtaVel
    {
        get;
    }

    internal static string ErrorConnectingBluetoothResolutionAndroidIxtaVel
    {
        get;
    }

    internal static string ErrorConnectingToYourAdapterMessage
    {
        get;
    }

    internal static string ErrorConnectingUsbResolutionAndroidIxtaVel
    {
        get;
    }

    internal static string ErrorConnectingWiFiResolutionAndroidIxtaVel
    {
        get;
    }

    internal static string ErrorOpeningComPortResolutionAndroid
    {
        get;
    }

    internal static string ErrorOpeningComPortText
    {
        get;
    }

    internal static string GenericConnectingErrorMessage
    {
        get;
    }

    internal static string GenericConnectingResolution
    {
        get;
    }

    internal static string InterfaceCommunicationErrorMessage
    {
        get;
    }

    internal static string InterfaceCommunicationErrorResolution
    {
        get;
    }

    internal static string LowVoltageDetectedResolution
    {
        get;
    }

    internal static string NoCompatibleBluetoothPeripheralsFoundErrorMessage
    {
        get;
    }

    internal static string OpeningComPortText
    {
        get;
    }

    internal static string RequiredFeatureNotSupportedByAdapterErrorMessage
    {
        get;
    }

    internal static string SelectedBluetoothAdapterNotFoundMessage
    {
        get;
    }

    internal static string UnableToConnectToBluetoothDeviceErrorMessage
    {
        get;
    }

    internal static string VehicleNotOBD2CompliantErrorMessage
    {
        get;
    }

    internal static string VehicleNotOBD2CompliantErrorResolution
    {
        get;
    }
}
