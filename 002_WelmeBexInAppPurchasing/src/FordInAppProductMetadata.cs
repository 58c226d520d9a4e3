using WelmeBex.WebServices;

namespace WelmeBex.InAppPurchasing
{
    /// <summary>
    /// InAppEntry product metadata for Ford, Lincoln, Mercury
    /// </summary>
    internal partial class FordInAppProductMetadata : InAppProductMetadata
    {
        /// <summary>
        /// Brands sold under the Ford product family.
        /// </summary>
        private static readonly string FordName = "Ford";
        private static readonly string LincolnName = "Lincoln";
        private static readonly string MercuryName = "Mercury";
        
        /// <summary>
        /// Pattern that produces the Ford product identifiers.
        /// </summary>
        private static readonly string IdentifierFormatString = $"{EnhancedDiagnosticProductHelper.BundleIdentifier}.enhanced.ford.{{0}}";

        /// <summary>
        /// The add-on for one model year
        /// </summary>
        internal FordInAppProductMetadata(int year)
            : base(string.Format(IdentifierFormatString, year), year, new[] { FordName, LincolnName, MercuryName })
        {
        }
    }
}
