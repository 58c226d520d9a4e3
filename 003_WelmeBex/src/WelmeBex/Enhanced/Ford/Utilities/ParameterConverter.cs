using WelmeBex.Enhanced.Common.Protocol;
using WelmeBex.Enhanced.Common.Utilities;
using WelmeBex.Enhanced.Ford.Tables;
using System;
using System.Collections.Generic;

namespace WelmeBex.Enhanced.Ford.Utilities
{
    /// <summary>
    /// Turns a raw parameter reading into a displayed value, using a numeric converter, a lookup
    /// table or a state table.
    /// </summary>
    internal class ParameterConverter : IParameterConverter
    {
        private readonly Parameter parameter;
        private readonly Converter numericConverter;
        /// <summary>
        /// Holds parallel from and to arrays plus an offset; the two arrays must keep the same
        /// length so each index pairs one input with one output.
        /// </summary>
        private readonly ParameterConverter.ConverterLookupTable lookupTable;
        private readonly ParameterConverter.StateLookupTable stateLookupTable;
        private readonly ValueConverter converter;
        /// <summary>
        /// Held apart from the converter's own fields so the unit scaling can be applied as a
        /// separate step.
        /// </summary>
        private readonly double unitMultiplier;
        private readonly FordUnitType converterUnitType;
        public bool HasStateResponse { get; }
        public int ExpectedDataSize { get; }
        public FordUnitType UnitType { get; }
        private class ConverterLookupTable
        {
            private readonly double[] fromValues;
            private readonly double[] toValues;
            private readonly double offset;
        }
        /// <summary>
        /// Maps a raw value onto a description by finding the stored low and high range that
        /// contains it.
        /// </summary>
        private class StateLookupTable
        {
            private readonly List<ParameterConverter.StateLookupTable.StateLowHigh> stateValues;
            /// <summary>
            /// One range row; the long bounds match Converter.StateLow and Converter.StateHigh.
            /// </summary>
            private class StateLowHigh
            {
                private readonly long lowValue;
                private readonly long highValue;
                private readonly string description;
                public string Description { get; }
            }
        }
    }
}
