/*
 * Converts a Ford parameter's response bytes using the set of Converter rows that share one
 * ConverterId. The constructor takes the unit, multiplier, offset and flags from the first row
 * and, by those flags, builds a state range table or an interpolation table from all rows. Convert
 * reads the raw value through the converter delegate, then uses the state table if present, else
 * the lookup table, else the linear formula. The nested classes hold the interpolation points and
 * the inclusive state ranges.
 */
using WelmeBex.Enhanced.Common.Utilities;
using WelmeBex.Enhanced.Ford.Tables;
using System;
using System.Collections.Generic;
using System.Linq;

namespace WelmeBex.Enhanced.Ford.Utilities
{
    internal class ParameterConverter : IParameterConverter
    {
        private readonly Parameter parameter;
        private readonly Converter numericConverter;
        private readonly ParameterConverter.ConverterLookupTable lookupTable;
        private readonly ParameterConverter.StateLookupTable stateLookupTable;
        private readonly ValueConverter converter;
        private readonly double unitMultiplier;
        private readonly FordUnitType converterUnitType;
        public bool HasStateResponse { get; }
        public int ExpectedDataSize { get; }
        public FordUnitType UnitType { get; }

        /// <summary>
        /// Takes the parameter and the converter rows that share its ConverterId; the first row
        /// holds the formula and flags, and every row adds a lookup point or a state.
        /// </summary>
        internal ParameterConverter(Parameter parameter, IList<Converter> converters)
        {
            this.parameter = parameter;
            // The list must hold at least one row; index 0 alone supplies the formula, unit and
            // flags.
            numericConverter = converters[0];
            converterUnitType = numericConverter.UnitType;
            UnitType = converterUnitType;
            ExpectedDataSize = parameter.Size;
            // A stored UnitMultiplier of 0 is treated as 1, so the later divisions leave the value
            // unchanged.
            unitMultiplier = numericConverter.UnitMultiplier == 0 ? 1 : numericConverter.UnitMultiplier;
            if (numericConverter.ConverterFlags.HasFlag(ConverterFlags.HasLookupTable))
            {
                // Points are taken in list order, and Convert scans them assuming FromValue rises;
                // only the first row's Offset shifts the input.
                lookupTable = new ConverterLookupTable(converters.Select(c => c.FromValue).ToArray(), converters.Select(c => c.ToValue).ToArray(), numericConverter.Offset);
            }

            // Convert checks the state table before the lookup table, so a state table takes
            // precedence when both flags are set.
            if (numericConverter.ConverterFlags.HasFlag(ConverterFlags.HasState))
            {
                stateLookupTable = new StateLookupTable(converters);
                HasStateResponse = true;
            }

            converter = ReadRawValue;
        }

        /// <summary>
        /// The value is masked, shifted right and, when signed, sign-extended over the masked bits.
        /// </summary>
        private double ReadRawValue(ReadOnlySpan<byte> data)
        {
            // Reads parameter.Size bytes from the start of the data.
            long raw = RawValue.Read(data, 0, parameter.Size);
            var width = parameter.Size * 8;
            // With a mask, the width becomes the position of the mask's highest set bit plus one.
            // Example: Mask 0x0FF0 gives width 12, Shift 4 leaves 8; raw 0x0F80 masks to 0x0F80,
            // shifts to 0xF8 (248), and since bit 7 is set a signed parameter gives 248 - 256 =
            // -8.
            if (parameter.Mask != 0)
            {
                raw &= parameter.Mask;
                width = 64 - System.Numerics.BitOperations.LeadingZeroCount((ulong)parameter.Mask);
            }

            raw >>= parameter.Shift;
            width -= parameter.Shift;
            // The width bounds keep 1L << width from wrapping; a full 64-bit or empty width skips
            // sign extension.
            if (parameter.Signed && width > 0 && width < 64 && (raw & (1L << (width - 1))) != 0)
            {
                raw -= 1L << width;
            }

            return raw;
        }

        public ConversionResult Convert(ReadOnlySpan<byte> data)
        {
            var raw = converter(data);
            var result = new ConversionResult { UnitType = UnitType };
            if (stateLookupTable != null)
            {
                // The value stays raw; the display is null when no range contains it.
                result.Value = raw;
                result.StateDisplay = stateLookupTable.GetDescription((long)raw);
            }
            else if (lookupTable != null)
            {
                // The interpolated value is divided by the unit multiplier, with no offset,
                // multiplier or divisor applied.
                result.Value = lookupTable.Convert(raw) / unitMultiplier;
            }
            else
            {
                // A divisor of 0 is treated as 1. Example: raw 200, Offset -40, Multiplier 1,
                // Divisor 2 and UnitMultiplier 0 give 160 * 1 / 2 / 1 = 80.
                var divisor = numericConverter.Divisor == 0 ? 1 : numericConverter.Divisor;
                result.Value = (raw + numericConverter.Offset) * numericConverter.Multiplier / divisor / unitMultiplier;
            }

            return result;
        }

        /// <summary>
        /// The value is truncated to long; null when the parameter has no state table.
        /// </summary>
        public string GetStateResponse(double value) => stateLookupTable?.GetDescription((long)value);
        private class ConverterLookupTable
        {
            private readonly double[] fromValues;
            private readonly double[] toValues;
            private readonly double offset;

            internal ConverterLookupTable(double[] fromValues, double[] toValues, double offset)
            {
                this.fromValues = fromValues;
                this.toValues = toValues;
                this.offset = offset;
            }

            /// <summary>
            /// Interpolates between the two points around the offset raw value, and holds the end
            /// values outside the table.
            /// </summary>
            internal double Convert(double raw)
            {
                // Example: FromValues [0, 100], ToValues [0, 50], offset 0 and raw 40 give 0 + 40
                // * 50 / 100 = 20; x at or below 0 gives 0 and x above 100 gives 50.
                var x = raw + offset;
                if (x <= fromValues[0])
                {
                    return toValues[0];
                }

                for (var i = 1; i < fromValues.Length; i++)
                {
                    if (x <= fromValues[i])
                    {
                        var span = fromValues[i] - fromValues[i - 1];
                        // Two equal adjacent FromValues have no slope, so the upper point's value
                        // is returned.
                        return span == 0 ? toValues[i] : toValues[i - 1] + (x - fromValues[i - 1]) * (toValues[i] - toValues[i - 1]) / span;
                    }
                }

                return toValues[^1];
            }
        }
        private class StateLookupTable
        {
            private readonly List<ParameterConverter.StateLookupTable.StateLowHigh> stateValues;

            internal StateLookupTable(IEnumerable<Converter> converters)
            {
                // Every row, including the first, adds one range with its display text.
                stateValues = converters.Select(c => new StateLowHigh(c.StateLow, c.StateHigh, c.Display)).ToList();
            }

            /// <summary>
            /// The first range that contains the value wins; null when none does.
            /// </summary>
            internal string GetDescription(long value) => stateValues.FirstOrDefault(s => s.Contains(value))?.Description;
            private class StateLowHigh
            {
                private readonly long lowValue;
                private readonly long highValue;
                private readonly string description;
                public string Description => description;

                internal StateLowHigh(long lowValue, long highValue, string description)
                {
                    this.lowValue = lowValue;
                    this.highValue = highValue;
                    this.description = description;
                }

                /// <summary>
                /// Both ends are inclusive; a range with StateLow above StateHigh never matches.
                /// </summary>
                internal bool Contains(long value) => value >= lowValue && value <= highValue;
            }
        }
    }
}
