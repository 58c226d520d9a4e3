using System;
using WelmeBex.OBD2.Units;
using WelmeBex.OBD2.Parameters.Responses;

namespace WelmeBex.OBD2.Parameters.Converters
{
    /// <summary>
    /// A secondary oxygen sensor trim response can carry two banks, with PID2 used for the second
    /// one.
    /// </summary>
    internal abstract class SecondaryOxygenSensorConverter : BaseConverter
    {
        protected abstract PID PID
        {
            get;
        }

        protected abstract PID PID2
        {
            get;
        }

        internal override bool IsVariableLength => true;

        protected SecondaryOxygenSensorConverter()
            : base(2, 1)
        {
        }

        protected override PIDResult convertCore(ReadOnlySpan<byte> bytes, DateTime timeStamp, ConverterOptions options)
        {
            // SAE J1979: (A - 128) * 100 / 128 percent, with B for the second bank when sent.
            if (bytes.Length == 1)
            {
                return this.Numeric(timeStamp, (this.PID, (bytes[0] - 128) * 100.0 / 128.0));
            }
            return this.Numeric(timeStamp, (this.PID, (bytes[0] - 128) * 100.0 / 128.0), (this.PID2, (bytes[1] - 128) * 100.0 / 128.0));
        }
    }
}
