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
        
        private static readonly string IdentifierFormatString;
    }
}
