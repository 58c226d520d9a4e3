using WelmeBex.Enhanced.Common.Utilities;
using WelmeBex.Enhanced.FCA.Database;
using SQLite;

namespace WelmeBex.Enhanced.FCA.Tables
{
    /// <summary>
    /// Represents conversion type for numeric/continous sequence of data
    /// </summary>
    public class LinearConversion : Conversion
    {
        #region Database data members: MUST BE CONSISTENT

        /// <summary>
        /// Id of conversion
        /// </summary>
        [PrimaryKey, AutoIncrement]
        [Preserve(Conditional = true)]
        public int Id { get; set; }

        /// <summary>
        /// ConverterID used for many-many key-value table relation (id,id)
        /// </summary>
        [Indexed]
        [Preserve(Conditional = true)]
        public int ConverterId { get; set; }

        /// <summary>
        /// Denotes slope of the conversion line
        /// </summary>
        [Preserve(Conditional = true)]
        public double ScaleFactor { get; set; }

        /// <summary>
        /// Denotes intercept of the conversion line
        /// </summary>
        [Preserve(Conditional = true)]
        public double Offset { get; set; }

        /// <summary>
        /// Represents signed number with two's complement byte completion and sign bit extension
        /// Let's assume datasize one byte (8bits) (FF)16 = (11111111)2 and sign bit is a MSB, then
        /// Conventional bit expansion = (11111111)2
        /// Sign bit extension = (FFFFFFFF)16
        /// </summary>
        [Preserve(Conditional = true)]
        public bool Signed { get; set; }

        /// <summary>
        /// The desired unit type
        /// </summary>
        [Preserve(Conditional = true)]
        public FcaUnitType UnitType { get; set; }

        /// <summary>
        /// The minimum value from the raw data/ with single-entry raw data
        /// available as fields on <see cref="Parameter"/>/<see cref="DDTParameter"/> document level
        /// If <see cref="Signed"/> is true, then this value is two's complement value
        /// </summary>
        [Preserve(Conditional = true)]
        public long RawMin { get; set; }

        /// <summary>
        /// The maximum value from the raw data/ with single-entry raw data
        /// available as fields on <see cref="Parameter"/>/<see cref="DDTParameter"/> document level
        /// If <see cref="Signed"/> is true, then this value is two's complement value
        /// </summary>
        [Preserve(Conditional = true)]
        public long RawMax { get; set; }

        /// <summary>
        /// Describes general display name of this conversion line in the context of numeric data streams
        /// </summary>
        [Ignore]
        public string DisplayName { get; set; }

        /// <summary>
        /// Id of <see cref="LinearConversionMetaData"/> this conversion belongs to
        /// </summary>
        [Preserve(Conditional = true)]
        public int LinearConversionMetaDataId { get; set; }

        #endregion

        /// <summary>
        /// Every stored property except Id, ConverterId and LinearConversionMetaDataId goes into
        /// the hash, so rows that differ only in those keys compare as the same conversion.
        /// DisplayName is also left out.
        /// </summary>
        internal override string GetHashString()
        {
            // Values joined by ';' in a fixed order; for example scale 0.5, offset -40, unsigned,
            // unit Celsius, raw 0 to 255 gives "0.5;-40;False;Celsius;0;255". The doubles are
            // formatted with the current culture, so a decimal comma can appear in the text, and
            // changing the order or the separator changes every hash.
            return string.Join(";", ScaleFactor, Offset, Signed, UnitType, RawMin, RawMax);
        }
    }

    /// <summary>
    /// Represents conversion type as the metadata repository for <see cref="LinearConversion"/>
    /// M:1 cardinality with conversion
    /// </summary>
    public class LinearConversionMetaData
    {
        #region Database data members: MUST BE CONSISTENT

        /// <summary>
        /// LinearConversionMetaData id
        /// </summary>
        [PrimaryKey, AutoIncrement]
        [Preserve(Conditional = true)]
        public int Id { get; set; }

        /// <summary>
        /// LinearConversionMetaData name
        /// </summary>
        [Preserve(Conditional = true)]
        public string DisplayName { get; set; }

        #endregion
    }
}
