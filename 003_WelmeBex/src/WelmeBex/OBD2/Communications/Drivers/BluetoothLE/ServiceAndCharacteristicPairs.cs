using System.Diagnostics.CodeAnalysis;

namespace WelmeBex.OBD2.Communications.Drivers.BluetoothLE
{
    /// <summary>
    /// Represents a Bluetooth LE service and characteristic pair for data exchange.
    /// </summary>
    /// <remarks>
    /// This class is used to store the UUIDs of the service and characteristic.
    /// This allows us to uniquely identify the service and characteristic pairs that are supported by the device as well as keep track of the
    /// service and characteristic pairs that have been discovered.
    /// Additionally, we store the UUIDs of the service and characteristic in strings to allow for easy comparison and display in logs.
    /// </remarks>
    internal class ServiceAndCharacteristicPairs
    {
        /// <summary>
        /// Default pair used when nothing else is known; both services share one UUID.
        /// </summary>
        private static readonly string? DefaultServiceUUID = "0000FFE0-0000-1000-8000-00805F9B34FB";
        private static readonly string? DefaultCharacteristicRxUUID = "0000FFE1-0000-1000-8000-00805F9B34FB";
        /// <summary>
        /// Differs from Rx so writes and notifications use separate characteristics by default.
        /// </summary>
        private static readonly string? DefaultCharacteristicTxUUID = "0000FFE2-0000-1000-8000-00805F9B34FB";
        /// <summary>
        /// Rx and Tx are split because some adapters put them on different services.
        /// </summary>
        private string? serviceRxUUID = DefaultServiceUUID;
        private string? serviceTxUUID = DefaultServiceUUID;
        private string? characteristicRxUUID = DefaultCharacteristicRxUUID;
        private string? characteristicTxUUID = DefaultCharacteristicTxUUID;


        internal string? ServiceRxUUID 
        { 
            get => serviceRxUUID;
            set => serviceRxUUID = value;
        }

        internal string? ServiceTxUUID
        {
            get => serviceTxUUID;
            set => serviceTxUUID = value;
        }
        internal string? CharacteristicRxUUID
        {
            get => characteristicRxUUID;
            set => characteristicRxUUID = value;
        }
        internal string? CharacteristicTxUUID
        {
            get => characteristicTxUUID;
            set => characteristicTxUUID = value;
        }
    }

    internal class ServiceAndCharacteristicInfo : ServiceAndCharacteristicPairs
    {
        /// <summary>
        /// Display text for logs and lists.
        /// </summary>
        private string description;
        /// <summary>
        /// Matched as a substring of the advertised name, not the whole name.
        /// </summary>
        private string partialName;
        /// <summary>
        /// When true the entry is kept for matching but not shown in lists.
        /// </summary>
        private bool hide;
        internal string Description
        {
            get => description;
            set => description = value;
        }
        internal string PartialName
        {
            get => partialName;
            set => partialName = value;
        }
        internal bool Hide
        {
            get => hide;
            set => hide = value;
        }
    }
}
