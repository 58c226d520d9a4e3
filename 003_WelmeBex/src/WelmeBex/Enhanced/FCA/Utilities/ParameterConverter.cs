using WelmeBex.Enhanced.FCA.Database;
using WelmeBex.Enhanced.FCA.Tables;

namespace WelmeBex.Enhanced.FCA.Utilities
{
    /// <summary>
    /// Utility class that provides easier methods to convert binary data to catched value based on
    /// conversion <see cref="Conversion"/> but just for specific <see cref="Parameter"/>
    /// </summary>
    internal class ParameterConverter
    {
        /// <summary>
        /// Parameter whose bytes this converter reads; fixed for the converter's lifetime.
        /// </summary>
        private readonly Parameter parameter;
        /// <summary>
        /// Several linear conversions may apply to one parameter, so they are held as an array
        /// alongside the single identical and table converters.
        /// </summary>
        private readonly LinearConversion[] linearConverters;
        private readonly IdenticalConversion identicalConverter;
        private readonly TableConversion tableConverter;

        /// <summary>
        /// Number of bytes that this parameter consumes in binary data
        /// </summary>
        internal int ExpectedDataSize { get; }

        /// <summary>
        /// Tells whether output of converter is numerical or not
        /// </summary>
        internal bool IsNumeric { get; }

        /// <summary>
        /// Position of requested value for this parameter in raw data
        /// </summary>
        internal int BytePosition { get; }
    }
}
