using WelmeBex.WebServices;

namespace WelmeBex.InAppPurchasing
{
    /// <summary>
    /// InAppEntry product metadata for Mitsubishi
    /// </summary>
    internal partial class MitsubishiInAppProductMetadata : InAppProductMetadata
    {
        /// <summary>
        /// Only Mitsubishi is covered by this family.
        /// </summary>
        private static readonly string MitsubishiName = "Mitsubishi";
        
        private static readonly string IdentifierFormatString = $"{EnhancedDiagnosticProductHelper.BundleIdentifier}.enhanced.mitsubishi.{{0}}";

        /// <summary>
        /// The add-on for one model year
        /// </summary>
        internal MitsubishiInAppProductMetadata(int year)
            : base(string.Format(IdentifierFormatString, year), year, new[] { MitsubishiName })
        {
        }
    }
}
