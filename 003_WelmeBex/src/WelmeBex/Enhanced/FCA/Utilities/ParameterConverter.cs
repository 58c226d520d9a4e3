using WelmeBex.Enhanced.FCA.Database;
using WelmeBex.Enhanced.FCA.Tables;
using WelmeBex.Enhanced.Common.Utilities;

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

        /// <summary>
        /// The parameter's converters must be loaded: linear ones (one per raw range), an identical
        /// one or a table one.
        /// </summary>
        internal ParameterConverter(Parameter parameter)
        {
            this.parameter = parameter;
            linearConverters = parameter.Converters.OfType<LinearConversion>().ToArray();
            identicalConverter = parameter.Converters.OfType<IdenticalConversion>().FirstOrDefault();
            tableConverter = parameter.Converters.OfType<TableConversion>().FirstOrDefault();
            ExpectedDataSize = parameter.BytePosition + parameter.Size;
            IsNumeric = parameter.ConversionType == FcaConversionType.Linear;
            BytePosition = parameter.BytePosition;
        }

        /// <summary>
        /// Linear: the converter whose raw range holds the value scales it. Table: the state whose
        /// masked range holds it names it. Identical: the bytes are shown as hex, ASCII or BCD.
        /// </summary>
        internal ConversionResult Convert(ReadOnlySpan<byte> data)
        {
            var result = new ConversionResult();
            if (identicalConverter != null)
            {
                var bytes = data.Slice(Math.Min(BytePosition, data.Length), Math.Max(0, Math.Min(parameter.Size, data.Length - BytePosition)));
                result.StateDisplay = identicalConverter.ConversionType == IdenticalConversionType.ASCII ? System.Text.Encoding.ASCII.GetString(bytes).Trim('\0', ' ') : System.Convert.ToHexString(bytes);
                result.Value = identicalConverter.ConversionType == IdenticalConversionType.BCD && long.TryParse(result.StateDisplay, out var bcd) ? bcd : 0;
                return result;
            }

            var signed = linearConverters.Any(c => c.Signed);
            var raw = RawValue.ReadMasked(data, BytePosition, parameter.Size, parameter.Mask, parameter.BitOffset, signed);
            if (tableConverter != null)
            {
                result.Value = raw;
                result.StateDisplay = tableConverter.States?.FirstOrDefault(s => (s.Mask == 0 ? raw : raw & s.Mask) is var v && v >= s.Min && v <= s.Max)?.DisplayName;
                return result;
            }

            var linear = linearConverters.FirstOrDefault(c => raw >= c.RawMin && raw <= c.RawMax) ?? linearConverters.FirstOrDefault();
            result.Value = linear == null ? raw : raw * linear.ScaleFactor + linear.Offset;
            return result;
        }

        /// <summary>
        /// The unit of the parameter's linear conversion.
        /// </summary>
        internal FcaUnitType UnitType => linearConverters.FirstOrDefault()?.UnitType ?? default;
    }
}
