using System.Runtime.CompilerServices;
using WelmeBex.WebServices;

namespace WelmeBex.InAppPurchasing
{
    /// <summary>
    /// Product metadata used to indicate how individual features/code/text for the end user work depending on the product type
    /// </summary>
    public class InAppProductMetadata
    {
        /// <summary>
        /// Every field is readonly; metadata cannot change once it is built.
        /// </summary>
        private readonly string _identifier;
        private readonly int _yearMin;
        private readonly int _yearMax;
        private readonly string[] _manufacturers;

        /// <summary>
        /// Single-year product: YearMin holds the year and YearMax stays 0, so callers must treat
        /// YearMax of 0 as "no range".
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal InAppProductMetadata(string identifier,
                                      int year,
                                      string[] manufacturers)
        {
            _identifier = identifier;
            _yearMin = year;
            _manufacturers = manufacturers;
            // Explicitly 0 so a single-year entry can be told apart from a range.
            _yearMax = default;
        }

        /// <summary>
        /// Range product; both bounds are stored without checking that yearMin is at most yearMax.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal InAppProductMetadata(string identifier,
                                      int yearMin,
                                      int yearMax,
                                      string[] manufacturers)
        {
            _identifier = identifier;
            _yearMin = yearMin;
            _yearMax = yearMax;
            _manufacturers = manufacturers;
        }

        /// <summary>
        /// The actual in-app purchase identifier
        /// </summary>
        public string Identifier
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _identifier;
        }

        /// <summary>
        /// If the product entry holds a range of years, this is 
        /// the minimum year that would apply
        /// </summary>
        public int YearMin
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _yearMin;
        }

        /// <summary>
        /// If the product entry holds a range of years, this is 
        /// the maximum year that would apply
        /// </summary>
        public int YearMax
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _yearMax;
        }

        /// <summary>
        /// The manufacturers the in-product product identifier relates to
        /// </summary>
        public string[] Manufacturers
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _manufacturers;
        }
    }
}
