using WelmeBex.Enhanced.Common.Utilities;
using SQLite;

namespace WelmeBex.Enhanced.Ford.Tables
{
    /// <summary>
    /// Contains conversion data for a specific parameter.
    /// </summary>
    public class Converter
    {
        /// <summary>
        /// Gets or sets the unique identifier for this converter.
        /// </summary>
        [PrimaryKey, AutoIncrement, Preserve(Conditional = true)]
        public int Id { get; set; }

        /// <summary>
        /// Gets or sets the unit type of this converter.
        /// </summary>
        [Preserve(Conditional = true)]
        public FordUnitType UnitType { get; set; }

        /// <summary>
        /// Gets or sets the identifier of the converter if there is more than one.
        /// </summary>
        [Indexed, Preserve(Conditional = true)]
        public int ConverterId { get; set; }

        /// <summary>
        /// Gets or sets the value that is added or subtracted to the value before multiplication or division occurs.
        /// </summary>
        [Preserve(Conditional = true)]
        public double Offset { get; set; }

        /// <summary>
        /// Gets or sets the value that the preceding value is multiplied by.
        /// </summary>
        [Preserve(Conditional = true)]
        public double Multiplier { get; set; }

        /// <summary>
        /// Gets or sets the value that the preceding value is divided by.
        /// </summary>
        [Preserve(Conditional = true)]
        public double Divisor { get; set; }

        /// <summary>
        /// Gets or sets the minimum value of the converted value.
        /// </summary>
        [Preserve(Conditional = true)]
        public double FromValue { get; set; }

        /// <summary>
        /// Gets or sets the maximum value of the converted value.
        /// </summary>
        [Preserve(Conditional = true)]
        public double ToValue { get; set; }

        /// <summary>
        /// Gets or sets the converter flags.
        /// </summary>
        [Preserve(Conditional = true)]
        public ConverterFlags ConverterFlags { get; set; }

        /// <summary>
        /// Gets or sets the unit multiplier if the converter has a flag indicating apply a unit multiplier.
        /// </summary>
        [Preserve(Conditional = true)]
        public double UnitMultiplier { get; set; }

        /// <summary>
        /// Lower bound of a state range, stored as a long; it is paired with StateHigh and Display
        /// to form one state row.
        /// </summary>
        [Preserve(Conditional = true)]
        public long StateLow { get; set; }

        /// <summary>
        /// Upper bound of the same state range as StateLow.
        /// </summary>
        [Preserve(Conditional = true)]
        public long StateHigh { get; set; }

        /// <summary>
        /// Text shown when a raw value falls between StateLow and StateHigh.
        /// </summary>
        [Preserve(Conditional = true)]
        public string Display { get; set; }
    }
}
