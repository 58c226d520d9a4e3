/*
 * Holds the GUID of the client characteristic configuration descriptor.
 */
using System;

namespace WelmeBex.OBD2.Communications.Drivers.BluetoothLE;

internal static class GattDescriptorUuids
{
    internal static Guid ClientCharacteristicConfiguration
    {
        get;
    }
}
