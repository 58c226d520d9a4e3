using System.Diagnostics;
using System.Reflection;
using System.Security.Cryptography.X509Certificates;
using Android;

using Android.Annotation;
using Android.App;
using Android.Bluetooth;
using Android.Bluetooth.LE;
using Android.Content;
using Android.OS;
using AndroidX.Core.App;
using Java.Util;
using WelmeBex.Core.Logging;
using WelmeBex.Resources;
using Exception = System.Exception;
using Java.Lang;
using Process = System.Diagnostics.Process;
using Thread = System.Threading.Thread;

namespace WelmeBex.OBD2.Communications.Drivers.BluetoothLE
{
    /// <summary>
    /// Scans for Bluetooth LE OBD adapters.
    /// </summary>
    [Obfuscation(Exclude = false, ApplyToMembers = true, Feature = "SpecialNamespace=\"n\", SpecialName=\"qm\"")]
    public class BluetoothLEScanManager : ScanCallback, IBluetoothLEScanManager, IDisposable
    {
        private readonly IMessageLogService messageLogService;
        /// <summary>
        /// Guards against starting a second scan while one runs.
        /// </summary>
        private bool isScanning;
        private BluetoothAdapter adapter;
        private BluetoothManager bluetoothManager;
        /// <summary>
        /// Null when idle; replaced per scan so results from one scan do not leak into the next.
        /// </summary>
        private ActiveScanState activeScanState;
        /// <summary>
        /// Cached after the first check; null means not yet checked.
        /// </summary>
        private static bool? _isBluetoothLESupportedOnThisDevice;

        public bool IsScanning
        {
            get => isScanning;
            private set => isScanning = value;
        }

        internal static bool IsBluetoothLESupportedOnThisDevice { get; }

        /// <summary>
        /// State of the scan currently in progress.
        /// </summary>
        private class ActiveScanState
        {
            /// <summary>
            /// A set so repeated advertisements of one device are recorded once.
            /// </summary>
            private readonly HashSet<DiscoveredBleDevice> discoveredDevices = [];
            private readonly BluetoothLEScanOptions scanOptions;
            /// <summary>
            /// Completed when the scan ends by timeout, stop or match, releasing the waiting
            /// caller.
            /// </summary>
            private readonly TaskCompletionSource scanCompleteTaskCompletionSource;

            internal HashSet<DiscoveredBleDevice> DiscoveredDevices => discoveredDevices;

            /// <summary>
            /// Required, so every scan state has options before callbacks read them.
            /// </summary>
            internal required BluetoothLEScanOptions ScanOptions
            {
                get => scanOptions;
                init => scanOptions = value;
            }

            internal TaskCompletionSource ScanCompleteTaskCompletionSource
            {
                get => scanCompleteTaskCompletionSource;
                init => scanCompleteTaskCompletionSource = value;
            }
        }
    }

    public class BluetoothLEScanOptions
    {
        /// <summary>
        /// When true the scan ends at the first supported adapter instead of running to timeout.
        /// </summary>
        private bool stopWhenSupportedDeviceFound = false;
        private int timeoutMilliseconds;
        /// <summary>
        /// Invoked per newly seen device while scanning, before the scan completes.
        /// </summary>
        private Action<IDiscoveredBleDevice> onDeviceDiscovered = null;
        private string deviceIdentifier = null;

        internal static BluetoothLEScanOptions Default { get; }

        public bool StopWhenSupportedDeviceFound { get; set; }

        public int TimeoutMilliseconds { get; set; }

        public Action<IDiscoveredBleDevice> OnDeviceDiscovered { get; set; }

        internal string DeviceIdentifier
        {
            get => deviceIdentifier;
            set
            {
                deviceIdentifier = value;
            }
        }

        /// <summary>
        /// Whitespace-only counts as absent, so the scan falls back to general discovery.
        /// </summary>
        internal bool HasDeviceIdentifier => !string.IsNullOrWhiteSpace(DeviceIdentifier);
    }

    public class BluetoothLEScanResults
    {
        private readonly List<DiscoveredBleDevice> discoveredDevices = [];
        /// <summary>
        /// False when the scan ended without seeing a supported adapter.
        /// </summary>
        private readonly bool wasSupportedDeviceFound = false;

        internal List<DiscoveredBleDevice> DiscoveredDevices { get; }

        public bool WasSupportedDeviceFound { get; }
    }
}
