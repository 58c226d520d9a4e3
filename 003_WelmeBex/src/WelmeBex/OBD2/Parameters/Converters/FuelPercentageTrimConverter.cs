/*
 * Decodes a fuel trim response of one or two bytes into signed percentages. Byte A is reported
 * under the subclass's PID, and byte B, when present, under PID2. Subclasses supply only the two
 * PIDs; the formula and the length handling live here.
 */
using System;
using WelmeBex.OBD2.Parameters.Responses;
using WelmeBex.OBD2.Units;

namespace WelmeBex.OBD2.Parameters.Converters
{
    internal abstract class FuelPercentageTrimConverter : BaseConverter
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

        /// <summary>
        /// Expects two bytes but accepts one, as IsVariableLength allows; any byte past the second
        /// is ignored.
        /// </summary>
        protected FuelPercentageTrimConverter()
            : base(2, 1)
        {
        }

        protected override PIDResult convertCore(ReadOnlySpan<byte> bytes, DateTime timeStamp, ConverterOptions options)
        {
            // SAE J1979: (A - 128) * 100 / 128 percent, with B for the second bank when sent.
            if (bytes.Length == 1)
            {
                // A = 0 gives -100, A = 128 gives 0 and A = 255 gives 127 * 100 / 128 = 99.21875.
                return this.Numeric(timeStamp, (this.PID, (bytes[0] - 128) * 100.0 / 128.0));
            }
            return this.Numeric(timeStamp, (this.PID, (bytes[0] - 128) * 100.0 / 128.0), (this.PID2, (bytes[1] - 128) * 100.0 / 128.0));
        }
    }
}
