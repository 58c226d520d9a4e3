using WelmeBex.WebServices;

namespace WelmeBex.InAppPurchasing
{
    /// <summary>
    /// InAppEntry product metadata for Mazda
    /// </summary>
    internal partial class MazdaInAppProductMetadata : InAppProductMetadata
    {
        /// <summary>
        /// Only Mazda is covered by this family.
        /// </summary>
        private static readonly string MazdaName = "Mazda";
        
        private static readonly string IdentifierFormatString = $"{EnhancedDiagnosticProductHelper.BundleIdentifier}.enhanced.mazda.{{0}}";

        /// <summary>
        /// The add-on for one model year
        /// </summary>
        internal MazdaInAppProductMetadata(int year)
            : base(string.Format(IdentifierFormatString, year), year, new[] { MazdaName })
        {
        }
    }
}
