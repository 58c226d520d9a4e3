using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace WelmeBex.OBD2.Responses
{
    /// <summary>
    /// Turns the text an ELM-style adapter prints with headers on into per-ECU messages. CAN lines
    /// are an id (3 hex digits, or 4 bytes for 29-bit ids), the ISO 15765-2 PCI byte and data:
    /// single frames (0x), and first (1x) and consecutive (2x) frames that are joined by sequence.
    /// J1850 and K-line lines are three header bytes (priority, target, source), data and a
    /// checksum.
    /// </summary>
    internal class ElmVehicleResponseProcessor : VehicleResponseProcessor
    {
        internal VehicleResponseTable Process(string rawData, ElmVehicleResponseProcessorOptions options, bool isCAN)
        {
            var table = new VehicleResponseTable(rawData);
            var multiFrames = new Dictionary<EcuId, (int length, List<byte> data)>();

            foreach (var line in rawData.Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries))
            {
                var tokens = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
                if (tokens.Length < 2 || !tokens.All(IsHex))
                    continue;

                if (!isCAN)
                {
                    var bytes = tokens.Select(ParseByte).ToArray();
                    if (bytes.Length < 5)
                        continue;
                    // The checksum byte is missing on some J1850 replies.
                    var end = options.PayloadIsMissingCRC ? bytes.Length : bytes.Length - 1;
                    AddMessage(table, new EcuId(bytes[2]), bytes[3..end], false);
                    continue;
                }

                EcuId ecu;
                int index;
                if (tokens[0].Length == 3)
                {
                    ecu = new EcuId(ushort.Parse(tokens[0], NumberStyles.HexNumber));
                    index = 1;
                }
                else
                {
                    // A 29-bit id prints as four bytes: priority, 0xDA, target and source.
                    ecu = new EcuId((ushort)((ParseByte(tokens[2]) << 8) | ParseByte(tokens[3])));
                    index = 4;
                }

                if (options.IsUsingCANExtendedAddressing && tokens.Length > index)
                    ecu.ExtendedId = ParseByte(tokens[index++]);

                if (options.FilterEcu != null && !options.FilterEcu.Equals(ecu))
                    continue;

                var frame = tokens.Skip(index).Select(ParseByte).ToArray();
                if (frame.Length == 0)
                    continue;

                switch (frame[0] >> 4)
                {
                    case 0x0:
                        var length = Math.Min(frame[0] & 0x0F, frame.Length - 1);
                        AddMessage(table, ecu, frame[1..(1 + length)], true);
                        break;
                    case 0x1:
                        multiFrames[ecu] = (((frame[0] & 0x0F) << 8) | frame[1], frame.Skip(2).ToList());
                        break;
                    case 0x2:
                        if (!multiFrames.TryGetValue(ecu, out var pending))
                            continue;
                        pending.data.AddRange(frame.Skip(1));
                        if (pending.data.Count >= pending.length)
                        {
                            AddMessage(table, ecu, pending.data.Take(pending.length).ToArray(), true);
                            multiFrames.Remove(ecu);
                        }
                        break;
                }
            }

            if (multiFrames.Count == 0)
                return table;

            // A multi-frame message that never got all its frames marks the reply incomplete.
            var incompleteTable = new VehicleResponseTable(rawData, true);
            foreach (var entry in table)
                foreach (var message in entry.Value)
                    incompleteTable.Add(entry.Key, message);
            return incompleteTable;
        }

        /// <summary>
        /// A hex byte, or the three hex digits of an 11-bit CAN id.
        /// </summary>
        private static bool IsHex(string token) => (token.Length == 2 || token.Length == 3) && int.TryParse(token, NumberStyles.HexNumber, null, out _);

        private static byte ParseByte(string token) => byte.Parse(token, NumberStyles.HexNumber);
    }
}
