namespace WelmeBex.OBD2.Communications.Drivers.BluetoothLE
{
    /// <summary>
    /// Class used to track Bluetooth LE service and characteristic discovery.
    /// </summary>
    internal class BluetoothLeDiscoveryTracker
    {
        /// <summary>
        /// Four flags, one per part needed; the link is usable only when all are found.
        /// </summary>
        private bool discoveredRxService;
        private bool discoveredTxService;
        private bool discoveredRxCharacteristic;
        private bool discoveredTxCharacteristic;
        /// <summary>
        /// Null until a matching pair is found; HasServiceAndCharacteristicPairs relies on this.
        /// </summary>
        private ServiceAndCharacteristicPairs serviceAndCharacteristicPairs;

        /// <summary>
        /// Gets or sets whether the device has discovered the Rx service.
        /// </summary>
        internal bool DiscoveredRxService { get => discoveredRxService; set => discoveredRxService = value; }

        /// <summary>
        /// Gets or sets whether the device has discovered the Tx service.
        /// </summary>
        internal bool DiscoveredTxService { get => discoveredTxService; set => discoveredTxService = value; }

        /// <summary>
        /// Gets or sets whether the device has discovered the Rx characteristic.
        /// </summary>
        internal bool DiscoveredRxCharacteristic { get => discoveredRxCharacteristic; set => discoveredRxCharacteristic = value; }

        /// <summary>
        /// Gets or sets whether the device has discovered the Tx characteristic.
        /// </summary>
        internal bool DiscoveredTxCharacteristic { get => discoveredTxCharacteristic; set => discoveredTxCharacteristic = value; }

        /// <summary>
        /// The service and characteristic pairs discovered.
        /// </summary>
        internal ServiceAndCharacteristicPairs ServiceAndCharacteristicPairs { get => serviceAndCharacteristicPairs; set => serviceAndCharacteristicPairs = value; }

        /// <summary>
        /// Gets whether we've discovered any service and characteristic pairs.
        /// </summary>
        internal bool HasServiceAndCharacteristicPairs => ServiceAndCharacteristicPairs != null;

        /// <summary>
        /// True only when both services and both characteristics have been found.
        /// </summary>
        internal bool DiscoveredAllServicesAndCharacteristics => discoveredRxService && discoveredTxService && discoveredRxCharacteristic && discoveredTxCharacteristic;
    }
}
