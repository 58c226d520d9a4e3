/*
 * Turns a Mazda parameter's response bytes into a ConversionResult, choosing arithmetic, a state
 * text, ASCII, BCD or hex by the parameter's conversion type. The constructor casts the attached
 * Converter to a numeric, enum or bitmap converter and fixes the unit type, expected size and
 * whether states are reported. Convert slices out the parameter's bytes, reads its bit range, and
 * for Enum and Bitmap calls GetStateResponse to get the display text.
 */
using WelmeBex.Enhanced.Ford.Tables;
using WelmeBex.Enhanced.Ford.Tables.Mazda;
using WelmeBex.Enhanced.Common.Utilities;
using System;
using System.Linq;

namespace WelmeBex.Enhanced.Ford.Utilities.Mazda
{
    internal class MazdaParameterConverter : IParameterConverter
    {
        private readonly MazdaParameter parameter;
        private readonly MazdaNumericConverter numericConverter;
        private readonly MazdaEnumConverter enumConverter;
        private readonly MazdaBitmapConverter bitmapConverter;
        private readonly FordUnitType converterUnitType;
        public bool HasStateResponse { get; }
        public FordUnitType UnitType { get; }
        public int ExpectedDataSize { get; }

        /// <summary>
        /// The parameter's Converter must be attached for the Numeric, Enum and Bitmap types.
        /// </summary>
        internal MazdaParameterConverter(MazdaParameter parameter)
        {
            this.parameter = parameter;
            numericConverter = parameter.Converter as MazdaNumericConverter;
            enumConverter = parameter.Converter as MazdaEnumConverter;
            bitmapConverter = parameter.Converter as MazdaBitmapConverter;
            // Only a numeric converter carries a unit; an enum, bitmap or missing converter gives
            // None.
            converterUnitType = numericConverter?.UnitType ?? FordUnitType.None;
            UnitType = converterUnitType;
            ExpectedDataSize = parameter.ResponseSize;
            // True whenever the converter is not numeric, including when no converter is attached.
            HasStateResponse = numericConverter == null;
        }

        public ConversionResult Convert(ReadOnlySpan<byte> data)
        {
            var result = new ConversionResult { UnitType = UnitType };
            // The start is capped at the data length and the length at what remains, never below
            // zero, so short data gives a short or empty span. Example: ByteIndex 2,
            // NumberOfConversionBytes 2 and 3 bytes of data give a one-byte span starting at index
            // 2.
            var bytes = data.Slice(Math.Min(parameter.ByteIndex, data.Length), Math.Max(0, Math.Min(parameter.NumberOfConversionBytes, data.Length - parameter.ByteIndex)));
            // Sign extension applies only when a numeric converter says Signed, so Enum and Bitmap
            // values are read unsigned.
            var raw = RawValue.Read(bytes, 0, bytes.Length, parameter.LeastSignificantBit, parameter.MostSignificantBit, numericConverter?.DataType == MazdaNumericConverterDataType.Signed);
            switch (parameter.ConversionType)
            {
                // Numeric with no numeric converter falls through to the default branch and is
                // shown as hex.
                case MazdaParameterConversionType.Numeric when numericConverter != null:
                    // Scaling comes before the offset here: raw 100, ScaleFactor 0.5 and Offset
                    // -40 give 10.
                    result.Value = raw * numericConverter.ScaleFactor + numericConverter.Offset;
                    break;
                case MazdaParameterConversionType.Enum:
                case MazdaParameterConversionType.Bitmap:
                    result.Value = raw;
                    result.StateDisplay = GetStateResponse(raw);
                    break;
                case MazdaParameterConversionType.Ascii:
                    result.StateDisplay = System.Text.Encoding.ASCII.GetString(bytes).Trim('\0', ' ');
                    break;
                case MazdaParameterConversionType.BCD:
                    // The hex digits of BCD bytes are read back as a decimal number: bytes 0x12
                    // 0x34 give "1234" and Value 1234, while a nibble above 9 such as "1A" fails
                    // the parse and leaves Value 0.
                    result.StateDisplay = System.Convert.ToHexString(bytes);
                    result.Value = long.TryParse(result.StateDisplay, out var bcd) ? bcd : 0;
                    break;
                default:
                    result.StateDisplay = System.Convert.ToHexString(bytes);
                    break;
            }

            return result;
        }

        /// <summary>
        /// A bitmap converter maps any nonzero value to OnDescription and zero to OffDescription;
        /// otherwise the first enum state whose Value equals the value truncated to int is used,
        /// and null comes back when there is no enum converter, no states or no match.
        /// </summary>
        public string GetStateResponse(double value) =>
            bitmapConverter != null
                ? (value != 0 ? bitmapConverter.OnDescription : bitmapConverter.OffDescription)
                : enumConverter?.States?.FirstOrDefault(s => s.Value == (int)value)?.DisplayName;
    }
}
