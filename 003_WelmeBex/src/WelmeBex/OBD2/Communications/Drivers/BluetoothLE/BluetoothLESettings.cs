/*
 * Carries what a Bluetooth LE connection needs: the connection mode, fixed at construction, and a
 * name and identifier that only this assembly may set. The identifier decides whether the driver
 * first looks for an already connected device and how the connection is named.
 */
using System.Diagnostics;

using WelmeBex.OBD2.Communications.Adapters;
using WelmeBex.OBD2.Communications.Drivers.BluetoothLE;
using WelmeBex.OBD2.Logging;
using WelmeBex.OBD2.Responses;
using Exception = System.Exception;
using Process = System.Diagnostics.Process;

namespace WelmeBex.OBD2.Communications.Drivers.BluetoothLE
{
    ///<summary>
    /// Settings specific to Bluetooth LE adapter connections.
    /// </summary>
    public class BluetoothLeSettings : ConnectionSettings
    {
        private string name = string.Empty;
        private string identifier = string.Empty;
        private readonly BluetoothLEConnectionMode connectionMode;

        private static readonly string BluetoothLE = "Bluetooth LE";

        public BluetoothLeSettings(BluetoothLEConnectionMode connectionMode)
        {
            this.connectionMode = connectionMode;
        }

        public string Name
        {
            get => name;
            internal set => name = value;
        }

        public string Identifier
        {
            get => identifier;
            internal set => identifier = value;
        }

        internal bool HasIdentifier => !string.IsNullOrWhiteSpace(Identifier);

        public BluetoothLEConnectionMode ConnectionMode => connectionMode;

        internal bool IsManualConnectionMode => ConnectionMode == BluetoothLEConnectionMode.Manual;

        /// <summary>
        /// For example, name "OBD" and identifier "A1" give "Bluetooth LE OBD (A1)"; a blank
        /// identifier gives just "Bluetooth LE", even when a name is set.
        /// </summary>
        internal override string GetConnectionName() => HasIdentifier ? $"{BluetoothLE} {Name} ({Identifier})" : BluetoothLE;
    }
}
