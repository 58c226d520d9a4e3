// Stands in for InTheHand.Bluetooth (Bluetooth LE; not served here), with the members that the
// app calls. It is a machine without a Bluetooth radio: Bluetooth is not available, a scan does
// not start and finds nothing, and no device is known by its id, so no GATT server is reached.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace InTheHand.Bluetooth;

public static class Bluetooth
{
    /// <summary>
    /// False: there is no radio.
    /// </summary>
    public static Task<bool> GetAvailabilityAsync() => Task.FromResult(false);

    /// <summary>
    /// Raised for each advertisement heard while a scan is active; without a radio, never.
    /// </summary>
    public static event EventHandler<BluetoothAdvertisingEvent> AdvertisementReceived;

    /// <summary>
    /// A scan needs a radio: the scan returned is not active.
    /// </summary>
    public static Task<BluetoothLEScan> RequestLEScanAsync(BluetoothLEScanOptions options = null) => Task.FromResult(new BluetoothLEScan());
}

public sealed class BluetoothLEScanOptions
{
    public bool KeepRepeatedDevices { get; set; }
}

public sealed class BluetoothLEScan
{
    internal BluetoothLEScan()
    {
    }

    public bool Active { get; private set; }

    public void Stop() => Active = false;
}

public sealed class BluetoothAdvertisingEvent : EventArgs
{
    public BluetoothDevice Device { get; init; }

    public string Name { get; init; }

    public short Rssi { get; init; }

    public IReadOnlyCollection<BluetoothUuid> Uuids { get; init; } = [];
}

public sealed class BluetoothDevice
{
    private BluetoothDevice(string id) => Id = id;

    public string Id { get; }

    public string Name { get; private set; }

    public RemoteGattServer Gatt { get; private set; }

    /// <summary>
    /// Null: without a radio no device has been seen.
    /// </summary>
    public static Task<BluetoothDevice> FromIdAsync(string bluetoothDeviceId) => Task.FromResult<BluetoothDevice>(null);
}

public sealed class RemoteGattServer
{
    private RemoteGattServer()
    {
    }

    public bool IsConnected { get; private set; }

    public Task ConnectAsync() => throw new InvalidOperationException("No Bluetooth radio.");

    public void Disconnect() => IsConnected = false;

    public Task<GattService> GetPrimaryServiceAsync(BluetoothUuid service) => Task.FromResult<GattService>(null);
}

public sealed class GattService
{
    private GattService()
    {
    }

    public Task<GattCharacteristic> GetCharacteristicAsync(BluetoothUuid characteristic) => Task.FromResult<GattCharacteristic>(null);
}

public sealed class GattCharacteristic
{
    private GattCharacteristic()
    {
    }

    public event EventHandler<GattCharacteristicValueChangedEventArgs> CharacteristicValueChanged;

    public Task StartNotificationsAsync() => throw new InvalidOperationException("No Bluetooth radio.");

    public Task WriteValueWithoutResponseAsync(byte[] value) => throw new InvalidOperationException("No Bluetooth radio.");
}

public sealed class GattCharacteristicValueChangedEventArgs : EventArgs
{
    public byte[] Value { get; init; }
}

public readonly struct BluetoothUuid : IEquatable<BluetoothUuid>
{
    private BluetoothUuid(Guid value) => Value = value;

    public Guid Value { get; }

    public static BluetoothUuid FromGuid(Guid uuid) => new(uuid);

    public bool Equals(BluetoothUuid other) => Value == other.Value;

    public override bool Equals(object obj) => obj is BluetoothUuid other && Equals(other);

    public override int GetHashCode() => Value.GetHashCode();
}
