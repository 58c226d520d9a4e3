/*
 * String constants for XML element names used with a BLE device table: one for the table, one for
 * a device, and seven more for a name, partial name, description, and receive and transmit service
 * and characteristic UUIDs. They are static readonly rather than const, so callers read them at
 * run time instead of having the values copied into their own code.
 */
using WelmeBex.Core.Logging;
using WelmeBex.OBD2.Communications;
using System.Runtime.Versioning;
using WelmeBex.OBD2;
using System.Runtime.CompilerServices;

namespace WelmeBex.OBD2.Communications.Drivers.BluetoothLE;

internal static class BleDeviceXmlNodeNames
{
    internal static readonly string MainXmlNode = "BleDeviceTable";
    internal static readonly string DeviceXmlNode = "BleDevice";
    internal static readonly string NameXmlNode = "Name";
    internal static readonly string PartialNameXmlNode = "PartialName";
    internal static readonly string DescriptionXmlNode = "Description";
    internal static readonly string ServiceRxUUIDXmlNode = "ServiceRxUUID";
    internal static readonly string ServiceTxUUIDXmlNode = "ServiceTxUUID";
    internal static readonly string CharacteristicRxUUIDXmlNode = "CharacteristicRxUUID";
    internal static readonly string CharacteristicTxUUIDXmlNode = "CharacteristicTxUUID";

}
