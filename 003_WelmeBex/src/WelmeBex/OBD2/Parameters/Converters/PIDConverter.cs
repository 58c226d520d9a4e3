using WelmeBex.OBD2.Parameters.Responses;
using WelmeBex.OBD2.Units;
using System;

namespace WelmeBex.OBD2.Parameters.Converters
{
    /// <summary>
    /// Base class for converters that turn response bytes, or a single numeric value, into a
    /// decoded PID response.
    /// </summary>
    internal abstract class PIDConverter
    {
        internal int ExpectedDataLength
        {
            get;
        }

        /// <summary>
        /// Responses shorter than this length cannot be converted, while variable-length converters
        /// may accept data below ExpectedDataLength.
        /// </summary>
        internal int MinAllowedDataLength
        {
            get;
        }

        internal virtual bool IsVariableLength
        {
            get;
        }

        public abstract PIDResult Convert(ReadOnlySpan<byte> data, DateTime time, UnitSystem unitSystem, ConverterOptions options);

        internal abstract GenericPIDResponse Convert(PID pid, DateTime time, double value, UnitSystem unitSystem);

        private readonly int expectedDataLength;

        private readonly int minAllowedDataLength;
    }
}
