/*
 * Stores an identical conversion as a row holding only an auto-increment id and a conversion type,
 * and hashes it for comparison with other conversions.
 */
using WelmeBex.Enhanced.Common.Utilities;
using WelmeBex.Enhanced.FCA.Database;
using SQLite;

namespace WelmeBex.Enhanced.FCA.Tables
{
    /// <summary>
    /// Represents identical conversion
    /// </summary>
    public class IdenticalConversion : Conversion
    {
        #region Database data members: MUST BE CONSISTENT

        /// <summary>
        /// Conversion id
        /// </summary>
        [PrimaryKey, AutoIncrement]
        [Preserve(Conditional = true)]
        public int Id { get; set; }

        /// <summary>
        /// Identical conversion type
        /// </summary>
        [Preserve(Conditional = true)]
        public IdenticalConversionType ConversionType { get; set; }

        #endregion

        /// <summary>
        /// Id is left out of the hash, so two rows with the same ConversionType give the same
        /// string and compare as equal.
        /// </summary>
        internal override string GetHashString()
        {
            return ConversionType.ToString();
        }
    }
}
