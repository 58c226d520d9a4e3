using WelmeBex.Enhanced.Common.Utilities;

namespace WelmeBex.Enhanced.FCA.Tables
{
    /// <summary>
    /// Describes behavior for conversion types; intended to be used as exchange/reference types for binary-to-value conversions
    /// </summary>
    public abstract class Conversion
    {
        /// <summary>
        /// Should return hash string based on all properties of conversion that are non-nullable;
        /// intended to be used in comparisons
        /// </summary>
        /// <returns></returns>
        internal abstract string GetHashString();

        /// <summary>
        /// The kind of conversion, such as LinearConversion.
        /// </summary>
        public string Group => GetType().Name;
    }
}
