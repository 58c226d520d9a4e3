/*
 * Wraps a BLE device as a connection whose State starts from the device's current GATT status.
 * ConnectAsync moves State through Connecting to Connected or Disconnected and raises connected
 * only on success. After connecting, SubscribeServicesAsync locates the notify and write
 * characteristics and attaches the value-changed handler. FindCharacteristicsAsync fills the
 * writeCharacteristic, notifyCharacteristic and ActiveKey fields, trying the DeviceFilters keys
 * for the device name in order. Dispose calls Close and then drops the device.
 */
using Tokens;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;
using System.Threading.Tasks;
using InTheHand.Bluetooth;
using App.Core;

namespace App.Bluetooth
{
    internal partial class GattConnection : BleDevice, IDisposable
    {
        private BluetoothDevice device;

        public GattConnection(BluetoothDevice device, AdapterOptions options)
        {
            this.device = device;
            this.options = options;
            // The device may already be connected when it is wrapped, so State mirrors the live
            // GATT status rather than assuming Disconnected.
            if (this.device.Gatt.IsConnected)
            {
                State = ConnectionState.Connected;
            }
            else
            {
                State = ConnectionState.Disconnected;
            }
        }


        private readonly AdapterOptions options;
        private GattCharacteristic writeCharacteristic;
        private GattCharacteristic notifyCharacteristic;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private ConnectionState state;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string deviceId;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private DeviceKey activeKey;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private EventHandler connected;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private EventHandler disconnected;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private EventHandler<DataReceivedEventArgs> dataReceived;

        public async Task ConnectAsync(int timeoutMs = 10000, CancellationToken cancellationToken = default(CancellationToken))
        {
            State = ConnectionState.Connecting;
            try
            {
                Task task = device.Gatt.ConnectAsync();
                // The connect is bounded by both timeoutMs and the token. However this await ends,
                // the finally block runs.
                await global::TaskExtensions.TaskTimeouts.WithTimeout(task, TimeSpan.FromMilliseconds(timeoutMs), cancellationToken, false, false).ConfigureAwait(continueOnCapturedContext: false);
            }
            finally
            {
                // State is decided by the real GATT status, not by whether the await succeeded. A
                // connect that finishes just as the timeout fires still counts as Connected, and
                // DeviceId is recorded only in that case.
                if (device.Gatt.IsConnected)
                {
                    DeviceId = device.Id;
                    State = ConnectionState.Connected;
                    connected?.Invoke(this, EventArgs.Empty);
                }
                else
                {
                    State = ConnectionState.Disconnected;
                }
            }
        }

        public void Dispose()
        {
            Close();
            // After this, any member that reaches device.Gatt throws NullReferenceException.
            device = null;
        }

        public async Task<bool> SubscribeServicesAsync()
        {
            // A null or empty service list returns false without searching.
            List<GattService> list = await device.Gatt.GetPrimaryServicesAsync();
            if (list != null && list.Count != 0)
            {
                if (await FindCharacteristicsAsync(list))
                {
                    // The handler is attached only once both characteristics have been found.
                    notifyCharacteristic.CharacteristicValueChanged += OnCharacteristicValueChanged;
                    return true;
                }
                return false;
            }
            return false;
        }

        private async Task<bool> FindCharacteristicsAsync(IReadOnlyList<GattService> services)
        {
            IList<DeviceKey> keys = DeviceFilters.GetKeys(device.Name);
            // The flags are created once for the whole search, so found-marks from one key stay
            // set while later keys are tried.
            ConnectionFlags flags = new ConnectionFlags();
            foreach (DeviceKey key in keys)
            {
                foreach (GattService service in services)
                {
                    // UUIDs are compared as strings, ignoring case. For example, an upper-case key
                    // still matches the library's lower-case text.
                    string serviceUuid = service.Uuid.Value.ToString();
                    // The notify and write checks are separate ifs rather than else-if, so one
                    // service can supply both characteristics when a key names the same service
                    // UUID for each.
                    if (serviceUuid.Equals(key.NotifyServiceUuid, StringComparison.OrdinalIgnoreCase))
                    {
                        flags.NotifyServiceFound = true;
                        IReadOnlyList<GattCharacteristic> notifyCharacteristics = await service.GetCharacteristicsAsync();
                        foreach (GattCharacteristic characteristic in notifyCharacteristics)
                        {
                            if (characteristic.Uuid.Value.ToString().Equals(key.NotifyCharacteristicUuid, StringComparison.OrdinalIgnoreCase))
                            {
                                notifyCharacteristic = characteristic;
                                options.Log(string.Format(ResourceLookup.NotifyCharacteristicFound(), characteristic.Properties), global::LogLevel.LogLevel.Info);
                                flags.NotifyCharacteristicFound = true;
                                flags.Key.NotifyServiceUuid = serviceUuid;
                                flags.Key.NotifyCharacteristicUuid = key.NotifyCharacteristicUuid;
                                try
                                {
                                    // Notifications start as soon as the characteristic is found.
                                    // A failure is logged and rethrown as a new exception, which
                                    // escapes through SubscribeServicesAsync.
                                    await characteristic.StartNotificationsAsync();
                                }
                                catch (Exception ex)
                                {
                                    options.Log(ResourceLookup.StartNotificationsFailed() + ex.Message, global::LogLevel.LogLevel.Info);
                                    throw new Exception(ResourceLookup.NotificationsUnavailable());
                                }
                                // The first characteristic with a matching UUID wins, and the rest
                                // of the service is skipped.
                                break;
                            }
                        }
                    }
                    if (serviceUuid.Equals(key.WriteServiceUuid, StringComparison.OrdinalIgnoreCase))
                    {
                        flags.WriteServiceFound = true;
                        IReadOnlyList<GattCharacteristic> writeCharacteristics = await service.GetCharacteristicsAsync();
                        foreach (GattCharacteristic characteristic in writeCharacteristics)
                        {
                            if (characteristic.Uuid.Value.ToString().Equals(key.WriteCharacteristicUuid, StringComparison.OrdinalIgnoreCase))
                            {
                                writeCharacteristic = characteristic;
                                options.Log(string.Format(ResourceLookup.WriteCharacteristicFound(), characteristic.Properties), global::LogLevel.LogLevel.Info);
                                flags.WriteCharacteristicFound = true;
                                flags.Key.WriteServiceUuid = serviceUuid;
                                flags.Key.WriteCharacteristicUuid = key.WriteCharacteristicUuid;
                                break;
                            }
                        }
                    }
                }
                // Completeness is checked only after every service has been tried for this key.
                // The first complete key becomes ActiveKey, and later keys are never examined.
                if (flags.IsComplete)
                {
                    ActiveKey = flags.Key;
                    break;
                }
            }
            // False means no key was complete, though either characteristic field may still hold a
            // partial match.
            return flags.IsComplete;
        }
    }
}
