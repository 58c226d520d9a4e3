/*
 * Builds one Toyota, Lexus and Scion add-on per model year, with a purchase identifier made from
 * the bundle identifier and the year.
 */
using WelmeBex.WebServices;

namespace WelmeBex.InAppPurchasing
{
    /// <summary>
    /// InAppEntry product metadata for Toyota/Lexus/Scion
    /// </summary>
    internal partial class ToyotaInAppProductMetadata : InAppProductMetadata
    {
        /// <summary>
        /// GetProductIdentifiersForYearAndMake matches these names against a vehicle's make,
        /// ignoring case.
        /// </summary>
        private static readonly string ToyotaName = "Toyota";
        private static readonly string LexusName = "Lexus";
        private static readonly string ScionName = "Scion";
        
        /// <summary>
        /// The doubled braces keep a literal {0} for string.Format, so year 2010 gives
        /// "com.welmebex.diagnostics.enhanced.toyota.2010".
        /// </summary>
        private static readonly string IdentifierFormatString = $"{EnhancedDiagnosticProductHelper.BundleIdentifier}.enhanced.toyota.{{0}}";

        /// <summary>
        /// The add-on for one model year
        /// </summary>
        internal ToyotaInAppProductMetadata(int year)
            : base(string.Format(IdentifierFormatString, year), year, new[] { ToyotaName, LexusName, ScionName })
        {
        }
    }
}
