/*
 * Adds a read-only key to a BLE service and characteristic description.
 */
namespace WelmeBex.OBD2.Communications.Drivers.BluetoothLE
{
    class ServiceAndCharacteristicInfoWithKey
        : ServiceAndCharacteristicInfo
    {
        readonly string key;
    }
}
