/*
 * Presents a Toyota customisation item as an enhanced coding bound to its module. The identity,
 * name, description, category and settings all read through to the item. The provider keeps the
 * item's active setting up to date on the base coding.
 */
using WelmeBex.Enhanced.Common;
using WelmeBex.Enhanced.Common.Tables;
using WelmeBex.Enhanced.Toyota.Tables;

namespace WelmeBex.OBD2.Enhanced.Toyota
{
    public class ToyotaEnhancedCoding : EnhancedCoding
    {
        private readonly CustomizationItem customizationItem;

        internal CustomizationItem CustomizationItem => this.customizationItem;

        internal ToyotaEnhancedCoding(CustomizationItem customizationItem, ToyotaEnhancedModule module) : base(module)
        {
            this.customizationItem = customizationItem;
        }

        #region EnhancedCoding Overrides

        /// <summary>
        /// The item's unique id serves as the identity of the coding.
        /// </summary>
        public override string Id => this.CustomizationItem.UniqueId;

        public override string Name => this.CustomizationItem.Name;

        public override string Description => this.CustomizationItem.Description;

        /// <summary>
        /// Null when the item has no category.
        /// </summary>
        public override string Category => this.CustomizationItem.Category?.Name;

        /// <summary>
        /// A new array is built on each read and is empty when the item has no settings, so
        /// changing it does not change the item.
        /// </summary>
        public override IEnhancedCodingSetting[] Settings => this.CustomizationItem.Settings?.ToArray<IEnhancedCodingSetting>() ?? Array.Empty<IEnhancedCodingSetting>();
        #endregion
    }
}
