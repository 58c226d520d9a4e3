using System;
using System.Buffers.Binary;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using WelmeBex.OBD2.Communications.Channels;
using WelmeBex.OBD2.Messages;
using WelmeBex.OBD2.Parameters;
using WelmeBex.OBD2.Parameters.Decoders;

namespace WelmeBex.OBD2
{
    public partial class ScanToolService06 : ScanToolBase
    {
        internal ScanToolService06(ScanTool scanTool)
            : base(scanTool)
        {
        }

        /// <summary>
        /// Reads the on-board monitoring test results (Service 06) of every ECU. On CAN each
        /// supported monitor ID gives its tests, nine bytes a test: the monitor ID, the test ID, the
        /// unit and scaling ID, and the value, minimum and maximum. On the older protocols each supported
        /// test ID gives its value and one limit per component.
        /// </summary>
        public Service06Results ReadTestResults()
        {
            Channel channel = ScanTool.Connection.ConnectionInformation.GenericOBD2Channel;
            var data = new Dictionary<byte, List<TestResult>>();
            if (channel.IsCAN)
            {
                foreach (var monitors in readSupportedTIDs<OBDMID>(channel))
                {
                    foreach (OBDMID monitor in monitors.Value)
                    {
                        data.TryAdd((byte)monitor, []);
                        foreach (byte[] reply in read(monitors.Key, (byte)monitor))
                        {
                            for (int i = 1; i + 9 <= reply.Length; i += 9)
                            {
                                data[(byte)monitor].Add(new OBDMIDResult(monitors.Key, monitor, (TID)reply[i + 1], reply[i + 2], BinaryPrimitives.ReadUInt16BigEndian(reply.AsSpan(i + 3)),
                                    BinaryPrimitives.ReadUInt16BigEndian(reply.AsSpan(i + 5)), BinaryPrimitives.ReadUInt16BigEndian(reply.AsSpan(i + 7))));
                            }
                        }
                    }
                }
            }
            else
            {
                foreach (var tests in readSupportedTIDs<TID>(channel))
                {
                    foreach (TID test in tests.Value)
                    {
                        data.TryAdd((byte)test, []);
                        foreach (byte[] reply in read(tests.Key, (byte)test).Where(reply => reply.Length >= 7))
                        {
                            data[(byte)test].Add(new TIDResult(test, reply[2], BinaryPrimitives.ReadUInt16BigEndian(reply.AsSpan(3)), BinaryPrimitives.ReadUInt16BigEndian(reply.AsSpan(5))));
                        }
                    }
                }
            }

            return new Service06Results([.. data.Values.SelectMany(tests => tests)], channel.IsCAN, data, supportAnswered);
        }

        /// <summary>
        /// The replies of one ECU to a Service 06 request for one ID.
        /// </summary>
        private IEnumerable<byte[]> read(EcuId ecuId, byte id)
        {
            return ScanTool.ReadVehicleData(new VehicleMessage(0x06, id)).Data
                .Where(ecuResponses => ecuResponses.Key.Id == ecuId.Id)
                .SelectMany(ecuResponses => ecuResponses.Value)
                .Where(reply => reply.Length > 2 && reply[1] == id);
        }

        /// <summary>
        /// Whether an ECU answered the last read's request for the supported IDs.
        /// </summary>
        private bool supportAnswered;

        /// <summary>
        /// The support bitmaps of Service 06 (IDs 00, 20, 40 ...) of every ECU, read on while an
        /// ECU says that the next range holds supported IDs.
        /// </summary>
        private List<SupportedItemBitmap> ReadSupportedItems(Channel channel)
        {
            var bitmaps = new List<SupportedItemBitmap>();
            bool more = true;
            for (int request = 0; more && request < 0x100; request += 0x20)
            {
                more = false;
                foreach (var ecuResponses in ScanTool.ReadVehicleData(new VehicleMessage(0x06, (byte)request)).Data)
                {
                    foreach (byte[] reply in ecuResponses.Value.Where(reply => reply.Length >= 6 && reply[1] == request))
                    {
                        uint supportedItems = BinaryPrimitives.ReadUInt32BigEndian(reply.AsSpan(2));
                        bitmaps.Add(new SupportedItemBitmap { EcuId = ecuResponses.Key, SupportedItemsRequest = request, SupportedItems = supportedItems });
                        more |= (supportedItems & 1) != 0;
                    }
                }
            }

            supportAnswered = bitmaps.Count > 0;
            return bitmaps;
        }

        private CollectionByEcu<T> readSupportedTIDs<T>(Channel channel)
    {
        var rawSupportedItems = ReadSupportedItems(channel);
        var supportedItems = new CollectionByEcu<T>();

        foreach (var rawSupportedItem in rawSupportedItems) {
            // A bitmap of zero lists no supported IDs, so decoding it is skipped.
            if (rawSupportedItem.SupportedItems == 0)
                continue;

            foreach (var enumValue in (SupportedIDDecoder<T>.GetSupportedIDs(rawSupportedItem.SupportedItems, rawSupportedItem.SupportedItemsRequest))) {
                // IDs that are multiples of 32, such as 0, 32 and 64, are the "supported range"
                // request IDs rather than real tests, so they are left out.
                if ((Convert.ToInt32(enumValue) % 32) != 0) {
                    supportedItems.Add(rawSupportedItem.EcuId, enumValue);
                }
            }
        }
        return supportedItems;
    }
}

}
