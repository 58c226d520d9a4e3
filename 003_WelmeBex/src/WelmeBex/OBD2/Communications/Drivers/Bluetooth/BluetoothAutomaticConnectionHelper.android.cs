/*
 * Holds the Bluetooth driver and the message log used for automatic connection, and releases the
 * driver when the helper is disposed.
 */
using WelmeBex.OBD2.Communications;
using WelmeBex.OBD2.Communications.Adapters;
using WelmeBex.OBD2.Communications.Channels;
using WelmeBex.OBD2.Communications.Drivers;
using WelmeBex.OBD2.Communications.Drivers.Bluetooth;
using WelmeBex.OBD2.Logging;
using WelmeBex.Resources.General;
using System;

namespace WelmeBex.OBD2.Communications.Drivers.Bluetooth
{
    public partial class BluetoothAutomaticConnectionHelper
        : IDisposable
    {
        private BluetoothDriver bluetoothDriver;
        readonly MessageLog messageLog;

        /// <summary>
        /// Does nothing when no driver has been set, because the call is null-conditional.
        /// </summary>
        public void Dispose() => bluetoothDriver?.Dispose();
    }
}
