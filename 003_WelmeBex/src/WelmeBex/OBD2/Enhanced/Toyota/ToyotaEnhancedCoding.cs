using WelmeBex.Enhanced.Common;
using WelmeBex.Enhanced.Common.Tables;
using WelmeBex.Enhanced.Toyota.Tables;

namespace WelmeBex.OBD2.Enhanced.Toyota
{
    /// <summary>
    /// A Toyota coding item built from a customization item in the database.
    /// </summary>
    public class ToyotaEnhancedCoding : EnhancedCoding
    {
        private readonly CustomizationItem customizationItem;

        internal CustomizationItem CustomizationItem => this.customizationItem;

        #region EnhancedCoding Overrides

        /// <summary>
        /// The customization address serves as the identity of the coding.
        /// </summary>
        public override string Id => this.CustomizationItem.CustAddr;

        /// <summary>
        /// Adds a period after Memo only when it lacks one, then trims the result; for example
        /// "Lock" and "Auto" give "Lock. Auto".
        /// </summary>
        public override string Name => $"{this.CustomizationItem.Memo}{(this.CustomizationItem.Memo.EndsWith(".") ? string.Empty : ".")} {this.CustomizationItem.Description}".Trim();

        public override string Description => $"{this.CustomizationItem.DataType} - {this.CustomizationItem.LogicalType}";

        public override string Category => this.CustomizationItem.Category;

        public override IEnhancedCodingSetting[] Settings => this.EnhancedCodingSettings;
        #endregion
    }
}
