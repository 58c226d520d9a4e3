using System;
using System.Collections.Generic;
using WelmeBex.OBD2.Parameters.Responses;

namespace WelmeBex.OBD2.Parameters.Converters
{
    /// <summary>
    /// Decodes a response whose first byte tells which of the values after it the vehicle supports,
    /// bit 0 for the first, per SAE J1979. The support byte is given under the support PID, then
    /// each supported value, read big-endian from its place in the response.
    /// </summary>
    internal abstract class ConverterWithSupportedData : BaseConverter
    {
        protected ConverterWithSupportedData(int expectedDataLength)
            : base(expectedDataLength)
        {
        }

        /// <summary>
        /// Values of the given byte width follow the support byte in the order of the data PIDs;
        /// value gives the result from the PID's index and its raw reading. With IgnoreSupportByte
        /// every value is read.
        /// </summary>
        protected PIDResult ConvertSupported(ReadOnlySpan<byte> bytes, DateTime timeStamp, ConverterOptions options, PID supportPid, PID[] dataPids, int width, Func<int, long, double> value)
        {
            var values = new List<(PID, double)> { (supportPid, bytes[0]) };
            for (int i = 0; i < dataPids.Length; i++)
            {
                if (!options.IgnoreSupportByte && (bytes[0] & (1 << i)) == 0)
                {
                    continue;
                }
                long raw = 0;
                for (int b = 1 + i * width; b < 1 + (i + 1) * width; b++)
                {
                    raw = (raw << 8) | bytes[b];
                }
                values.Add((dataPids[i], value(i, raw)));
            }
            return this.Numeric(timeStamp, values.ToArray());
        }
    }
}
