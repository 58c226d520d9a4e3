/*
 * Holds static, process-wide lookup data for Bluetooth LE adapters: name fragments that identify
 * adapters, the file name for the list of known services and characteristics, and that list itself
 * with its distinct receive and transmit service UUIDs. A private map groups service and
 * characteristic details under string keys and can hand them out all at once or flattened into key
 * and detail pairs.
 */
using System.Collections;
using WelmeBex.OBD2.Interfaces;
using WelmeBex.OBD2.Logging;
using Exception = System.Exception;

namespace WelmeBex.OBD2.Communications.Drivers.BluetoothLE
{
    /// <summary>
    /// General helper class for supporting Bluetooth LE functionality.
    /// </summary>
    internal static class BluetoothLEHelper
    {
        private static readonly string IxtaVelCXName = "IxtaVel CX";

        // Character substring found in Carbyte BLE connections
        private static readonly string CarbyteName = "RX8100";
        private static readonly string KnownBLEDevicesFileName = AppDataFilenames.Instance.KnownBLEServicesAndCharacteristicsFilename;
        /// <summary>
        /// Starts empty, and only the private setter replaces it; the Distinct properties read the
        /// current list each time they are enumerated.
        /// </summary>
        private static List<ServiceAndCharacteristicPairs> knownPairs = [];
        #region Properties

        internal static List<ServiceAndCharacteristicPairs> KnownServiceAndCharacteristicPairs { get => knownPairs; private set => knownPairs = value; }

        /// <summary>
        /// The comparison ignores case, so UUIDs that differ only in letter case count once.
        /// </summary>
        internal static IEnumerable<string> DistinctKnownServiceRxUUIDs => knownPairs.Select(pair => pair.ServiceRxUUID).Distinct(StringComparer.OrdinalIgnoreCase);

        internal static IEnumerable<string> DistinctKnownServiceTxUUIDs => knownPairs.Select(pair => pair.ServiceTxUUID).Distinct(StringComparer.OrdinalIgnoreCase);
        #endregion Properties

        private static readonly BLEDeviceMap ServicesAndCharacteristicDictionary = [];

        private class BLEDeviceMap : IEnumerable
        {
            private readonly Dictionary<string, List<ServiceAndCharacteristicInfo>> backingDictionary = [];

            public IEnumerator GetEnumerator() => backingDictionary.GetEnumerator();

            internal IList<ServiceAndCharacteristicInfo> this[string key] => backingDictionary[key];

            /// <summary>
            /// Every detail of every key, in one sequence, with the keys left out.
            /// </summary>
            internal IEnumerable<ServiceAndCharacteristicInfo> AllValues => backingDictionary.SelectMany(x => x.Value);

            internal IEnumerable<KeyValuePair<string, ServiceAndCharacteristicInfo>> Flatten
            {
                get
                {
                    // Yields one pair for each detail in each list, so a key holding three details
                    // gives three pairs that share that key.
                    foreach(KeyValuePair<string, List<ServiceAndCharacteristicInfo>> item in backingDictionary.Where(x => x.Key != null))
                        foreach(ServiceAndCharacteristicInfo characteristicInfo in item.Value)
                            yield return new KeyValuePair<string, ServiceAndCharacteristicInfo>(item.Key, characteristicInfo);
                }
            }
        }
    }
}
