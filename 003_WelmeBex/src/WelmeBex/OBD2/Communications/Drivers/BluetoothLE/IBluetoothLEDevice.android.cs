using WelmeBex.OBD2.Logging;
using System;
using System.Threading;
using System.Threading.Tasks;

namespace WelmeBex.OBD2.Communications.Drivers.BluetoothLE
{
    /// <summary>
    /// A BLE link to one device; services must be found before Write is used.
    /// </summary>
    interface IBluetoothLEDevice
        : IDisposable
    {
        string Identifier { get; }
        BLEConnectionState ConnectionState { get; }
        string DeviceName { get; }
        bool IsConnected { get; }
        /// <summary>
        /// How long a connect, write or discovery may take.
        /// </summary>
        int TimeoutMilliseconds { get; set; }
        /// <summary>
        /// Raised with the bytes of each notification the adapter sends.
        /// </summary>
        event EventHandler<ByteArrayEventArgs> DataAvailable;
        /// <summary>
        /// The time limit is in milliseconds, and the cancellation token can end the attempt
        /// sooner.
        /// </summary>
        Task ConnectAsync(int maximumConnectionTimeMsec, CancellationToken cancellationToken);
        void Disconnect();
        Task<bool> DiscoverServicesAsync();
        void Write(byte[] value);

    }
}
