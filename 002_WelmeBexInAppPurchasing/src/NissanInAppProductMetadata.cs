using WelmeBex.WebServices;

namespace WelmeBex.InAppPurchasing
{
    /// <summary>
    /// InAppEntry product metadata for Nissan
    /// </summary>
    internal partial class NissanInAppProductMetadata : InAppProductMetadata
    {
        /// <summary>
        /// Nissan and Infiniti share one product family.
        /// </summary>
        private static readonly string NissanName = "Nissan";
        private static readonly string InfinitiName = "Infiniti";
        
        private static readonly string IdentifierFormatString = $"{EnhancedDiagnosticProductHelper.BundleIdentifier}.enhanced.nissan.{{0}}";

        /// <summary>
        /// The add-on for one model year
        /// </summary>
        internal NissanInAppProductMetadata(int year)
            : base(string.Format(IdentifierFormatString, year), year, new[] { NissanName, InfinitiName })
        {
        }
    }
}
