/*
 * Numbers the reasons a connection attempt can fail, from 0 to 23 without gaps. The reasons cover
 * Wi-Fi, Bluetooth, Bluetooth LE and USB transport errors, adapter setup, enhanced-network
 * requirements, licensing and vehicle-side failures.
 */
namespace WelmeBex.OBD2
{
    [System.Reflection.ObfuscationAttribute(ApplyToMembers = false, Exclude = false)]
    public enum ConnectionFailureReason
    {
        /// <summary>
        /// Unknown is 0, so an unset or default value reads as Unknown rather than as a specific
        /// cause.
        /// </summary>
        Unknown = 0,
        WiFiTimeoutConnectingToDevice = 1,
        WiFiUnableToEstablishAConnection = 2,
        BluetoothNotEnabled = 3,
        BluetoothCompatibleiOSDeviceNotFound = 4,
        BluetoothUnableToCreateiOSSession = 5,
        BluetoothLETimeoutConnectingToDevice = 6,
        BluetoothLEDiscoverServicesDoNotMatchForDevice = 7,
        BluetoothLENotSupportedByThisDevice = 8,
        BluetoothLENoCompatibleDevicesFound = 9,
        BluetoothNotAuthorized = 10,
        BluetoothUnableToConnectToDevice = 11,
        UsbAdapterNotFoundAndroid = 12,
        TimeoutConnectingToAdapter = 13,
        ErrorOccurredOpeningCommunications = 14,
        ErrorOccurredWhileConnecting = 15,
        FailedToOpenCommunicationsWithAdapter = 16,
        MSCANRequiredToConnectToEnhancedNetwork = 17,
        AdapterFeatureNotSupportedToConnectToEnhancedNetwork = 18,
        NotLicensedForThisFeature = 19,
        NoOBD2CompliantECUsFound = 20,
        UnableToConnectToVehicle = 21,
        UnableToConnectToVehicleLowVoltageDetected = 22,
        NoCommunicationChannelsAvailable = 23
    }
}
