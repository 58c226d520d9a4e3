using System;
using WelmeBex.OBD2.Parameters.Responses;

namespace WelmeBex.OBD2.Parameters.Converters
{
    /// <summary>
    /// Decodes the one value of its PID that SAE J1979 scales linearly: the big-endian bytes at a
    /// place in the response, read signed or unsigned, times a scale plus an offset. For example
    /// engine speed is (A * 256 + B) / 4 rpm: two bytes at 0 with scale 0.25 and offset 0.
    /// </summary>
    internal class ScaledConverter : BaseConverter
    {
        private readonly int start;
        private readonly int width;
        private readonly double scale;
        private readonly double offset;
        private readonly bool signed;

        internal ScaledConverter(int expectedDataLength, int start, int width, double scale, double offset, bool signed)
            : base(expectedDataLength)
        {
            this.start = start;
            this.width = width;
            this.scale = scale;
            this.offset = offset;
            this.signed = signed;
        }

        protected override PIDResult convertCore(ReadOnlySpan<byte> bytes, DateTime timeStamp, ConverterOptions options)
        {
            long raw = 0;
            for (int i = this.start; i < this.start + this.width; i++)
            {
                raw = (raw << 8) | bytes[i];
            }
            if (this.signed && (raw & (1L << (8 * this.width - 1))) != 0)
            {
                raw -= 1L << (8 * this.width);
            }
            return this.Numeric(timeStamp, (this.Owner, raw * this.scale + this.offset));
        }
    }
}
