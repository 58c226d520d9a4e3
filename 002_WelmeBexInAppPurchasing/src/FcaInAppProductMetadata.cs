using WelmeBex.WebServices;

namespace WelmeBex.InAppPurchasing
{
    /// <summary>
    /// InAppEntry product metadata for Fiat Chrysler Automotive
    /// </summary>
    internal partial class FcaInAppProductMetadata : InAppProductMetadata
    {
        /// <summary>
        /// Brand names covered by the FCA product family; used when building product metadata.
        /// </summary>
        private static readonly string FCAName = "FCA";
        private static readonly string ChryslerName = "Chrysler";
        private static readonly string DodgeName = "Dodge";
        private static readonly string JeepName = "Jeep";
        private static readonly string RamName = "Ram";
        private static readonly string FIATName = "FIAT";
        private static readonly string AlfaRomeoName = "Alfa-Romeo";
        /// <summary>
        /// Used to tag products as belonging to the FCA family.
        /// </summary>
        internal static readonly string ManufacturerIdentifierName = "fca";
        
        private static readonly string IdentifierFormatString = $"{EnhancedDiagnosticProductHelper.BundleIdentifier}.enhanced.{ManufacturerIdentifierName}.{{0}}";

        /// <summary>
        /// The add-on for one model year
        /// </summary>
        internal FcaInAppProductMetadata(int year)
            : base(string.Format(IdentifierFormatString, year), year, new[] { ChryslerName, DodgeName, JeepName, RamName, FIATName, AlfaRomeoName })
        {
        }
    }
}
