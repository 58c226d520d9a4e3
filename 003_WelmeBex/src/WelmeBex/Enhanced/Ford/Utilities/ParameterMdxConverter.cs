/*
 * Converts a parameter described by MDX data into a ConversionResult. The constructor casts the
 * attached Converter to a numeric or enum converter and works out how many bytes the bit range
 * spans. Convert reads those bytes from the end of the expected response and then applies a linear
 * formula with optional clamping, an enum lookup through GetStateResponse, ASCII text or hex.
 */
using WelmeBex.Enhanced.Ford.Tables;
using WelmeBex.Enhanced.Common.Utilities;
using System;
using System.Linq;

namespace WelmeBex.Enhanced.Ford.Utilities
{
    internal class ParameterMdxConverter : IParameterConverter
    {
        private readonly ParameterMdx parameter;
        private readonly NumericConverterMdx numericConverter;
        private readonly EnumConverterMdx enumConverter;
        private readonly int numberOfConversionBytes;
        private readonly FordUnitType fordUnitType;
        public bool HasStateResponse { get; }
        public FordUnitType UnitType { get; }
        public int ExpectedDataSize { get; }

        /// <summary>
        /// The parameter's Converter must be attached: a numeric one for Numeric, an enum one for
        /// Enum; the other types are shown from their bytes.
        /// </summary>
        internal ParameterMdxConverter(ParameterMdx parameter)
        {
            this.parameter = parameter;
            numericConverter = parameter.Converter as NumericConverterMdx;
            enumConverter = parameter.Converter as EnumConverterMdx;
            // Bytes needed to reach the most significant bit: MostSignificantBit 11 gives 11 / 8 +
            // 1 = 2.
            numberOfConversionBytes = (parameter.MostSignificantBit / 8) + 1;
            ExpectedDataSize = parameter.ResponseSize;
            fordUnitType = numericConverter?.UnitType ?? FordUnitType.None;
            UnitType = fordUnitType;
            // States are reported for an enum converter and for every conversion type other than
            // Numeric, such as ASCII and hex.
            HasStateResponse = enumConverter != null || parameter.ConversionType != FordMdxConversionType.Numeric;
        }

        public ConversionResult Convert(ReadOnlySpan<byte> data)
        {
            var result = new ConversionResult { UnitType = UnitType };
            // The conversion bytes sit at the end of the expected response: ResponseSize 4 and 2
            // bytes give index 2, never below 0.
            var byteIndex = Math.Max(0, ExpectedDataSize - numberOfConversionBytes);
            switch (parameter.ConversionType)
            {
                case FordMdxConversionType.Numeric when numericConverter != null:
                    // A Float type spanning exactly 4 bytes reinterprets the 32 bits as a
                    // single-precision value; otherwise the bit range is read, sign-extended only
                    // for Signed.
                    double raw = numericConverter.DataType == NumericConverterMdxDataType.Float && numberOfConversionBytes == 4
                        ? BitConverter.Int32BitsToSingle((int)RawValue.Read(data, byteIndex, 4))
                        : RawValue.Read(data, byteIndex, numberOfConversionBytes, parameter.LeastSignificantBit, parameter.MostSignificantBit, numericConverter.DataType == NumericConverterMdxDataType.Signed);
                    var divisor = numericConverter.Divisor == 0 ? 1 : numericConverter.Divisor;
                    // The offset is added after scaling here: raw 50, Multiplier 2, Divisor 0
                    // (treated as 1) and Offset 10 give 110.
                    result.Value = numericConverter.Offset + raw * numericConverter.Multiplier / divisor;
                    if (numericConverter.HasMinAndMax)
                    {
                        // Min and Max are read through Value, so both must be set whenever
                        // HasMinAndMax is true.
                        result.Value = Math.Clamp(result.Value, numericConverter.Min.Value, numericConverter.Max.Value);
                    }

                    break;
                case FordMdxConversionType.Enum:
                    // Enum values are read unsigned.
                    result.Value = RawValue.Read(data, byteIndex, numberOfConversionBytes, parameter.LeastSignificantBit, parameter.MostSignificantBit);
                    result.StateDisplay = GetStateResponse(result.Value);
                    break;
                case FordMdxConversionType.ASCII:
                    // ASCII and hex use the data from its start up to ExpectedDataSize, not from
                    // byteIndex.
                    result.StateDisplay = System.Text.Encoding.ASCII.GetString(data.Slice(0, Math.Min(data.Length, ExpectedDataSize))).Trim('\0', ' ');
                    break;
                default:
                    result.StateDisplay = System.Convert.ToHexString(data.Slice(0, Math.Min(data.Length, ExpectedDataSize)));
                    break;
            }

            return result;
        }

        /// <summary>
        /// Matches the value truncated to int; null with no enum converter, no states or no match.
        /// </summary>
        public string GetStateResponse(double value) => enumConverter?.States?.FirstOrDefault(s => s.Value == (int)value)?.DisplayName;
    }
}
