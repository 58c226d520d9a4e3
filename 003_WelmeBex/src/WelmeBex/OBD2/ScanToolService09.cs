using System.Collections.Generic;
using System.Linq;
using System.Text;
using WelmeBex.OBD2.Communications;
using WelmeBex.OBD2.Messages;
using WelmeBex.OBD2.Parameters;
using WelmeBex.OBD2.Parameters.Decoders;
using WelmeBex.OBD2.Parameters.Responses;

namespace WelmeBex.OBD2
{
    public class ScanToolService09 : ScanToolBase
    {
        private string vinNumber;

        private List<ECUValueString> calibrationID;

        private List<SupportedItemBitmap> supportedInfoTypes;

        /// <summary>
        /// These separate lock objects let the reads of info types and of calibration IDs be
        /// guarded independently of each other.
        /// </summary>
        private readonly object supportedInfoTypesSyncRoot = new object();

        private readonly object calibrationIdSyncRoot = new object();

        private bool attemptedReadingVin;

        private Dictionary<EcuId, string> ecuNames;

        internal Dictionary<EcuId, string> EcuNames { get; private set; }

        internal ScanToolService09(ScanTool scanTool)
            : base(scanTool)
        {
        }

        /// <summary>
        /// Reads the vehicle identification number (info type 02) from the first ECU that has one;
        /// null when none does.
        /// </summary>
        public string ReadVin()
        {
            attemptedReadingVin = true;
            vinNumber = readInfoType(0x02).Select(item => ascii(item.Value)).FirstOrDefault(vin => vin.Length > 0);
            return vinNumber;
        }

        /// <summary>
        /// Reads the VIN, the calibration IDs (info type 04, sixteen characters each) and the
        /// calibration verification numbers (info type 06, four bytes each) of every ECU.
        /// </summary>
        public VehicleInformation ReadVehicleInformation()
        {
            lock (calibrationIdSyncRoot)
            {
                readEcuNames();
                calibrationID = readValues(0x04, 16, ascii);
                return new VehicleInformation(ReadVin(), calibrationID, readValues(0x06, 4, bytes => System.Convert.ToHexString(bytes)));
            }
        }

        /// <summary>
        /// Reads the vehicle information and the in-use performance tracking counters; the other
        /// info types are decoded by the InfoTypes table, which gives none yet.
        /// </summary>
        public Service09Results ReadResults()
        {
            return new Service09Results(ReadVehicleInformation(), ReadInPerformanceTrackingCounters(), new InfoTypeResults(new List<InfoTypeResponse>()));
        }

        /// <summary>
        /// Reads the in-use performance tracking counters: info type 08 for a spark engine, 0B for a
        /// compression engine, two bytes a counter in the order SAE J1979 gives them.
        /// </summary>
        public InPerformanceTrackingCounters ReadInPerformanceTrackingCounters()
        {
            var counters = new List<InPerformanceTrackingCounter>();
            foreach (var (infoType, isCompressionEngine) in new[] { ((byte)0x08, false), ((byte)0x0B, true) })
            {
                foreach (var item in readInfoType(infoType))
                {
                    for (int i = 0; i + 1 < item.Value.Length; i += 2)
                    {
                        counters.Add(new InPerformanceTrackingCounter(i / 2, isCompressionEngine, (item.Value[i] << 8) | item.Value[i + 1], item.Key, ecuNames?.GetValueOrDefault(item.Key)));
                    }
                }
            }

            return new InPerformanceTrackingCounters(counters);
        }

        /// <summary>
        /// Reads the name of each ECU (info type 0A).
        /// </summary>
        private void readEcuNames()
        {
            ecuNames = readInfoType(0x0A).ToDictionary(item => item.Key, item => ascii(item.Value));
            EcuNames = ecuNames;
        }

        /// <summary>
        /// Values of fixed size, several to an ECU, each with the ECU and its name.
        /// </summary>
        private List<ECUValueString> readValues(byte infoType, int size, System.Func<byte[], string> decode)
        {
            return readInfoType(infoType).SelectMany(item => item.Value.Chunk(size).Select(value =>
                new ECUValueString(item.Key, ecuNames.GetValueOrDefault(item.Key), decode(value)))).ToList();
        }

        /// <summary>
        /// The data of one info type from each ECU that answers it. On CAN an ECU sends it in one
        /// message after the number of data items; on the older protocols in numbered messages of
        /// four bytes, put together in their order.
        /// </summary>
        private IEnumerable<KeyValuePair<EcuId, byte[]>> readInfoType(byte infoType)
        {
            bool isCAN = ScanTool.Connection.ConnectionInformation.GenericOBD2Channel.IsCAN;
            foreach (var ecuResponses in ScanTool.ReadVehicleData(new VehicleMessage(0x09, infoType)).Data)
            {
                var replies = ecuResponses.Value.Where(reply => reply.Length > 3 && reply[1] == infoType);
                byte[] data = isCAN ? replies.SelectMany(reply => reply.Skip(3)).ToArray() : replies.OrderBy(reply => reply[2]).SelectMany(reply => reply.Skip(3)).ToArray();
                if (data.Length > 0)
                {
                    yield return new KeyValuePair<EcuId, byte[]>(ecuResponses.Key, data);
                }
            }
        }

        /// <summary>
        /// ASCII text without the zero bytes that pad it.
        /// </summary>
        private static string ascii(byte[] bytes)
        {
            return Encoding.ASCII.GetString(bytes).Trim('\0');
        }
    }
}
