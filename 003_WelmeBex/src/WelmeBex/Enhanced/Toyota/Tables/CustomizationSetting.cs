/*
 * One selectable value for a customization item, stored as an sqlite-net row. Name is not a
 * column; only NameMetaDataId is kept.
 */
using WelmeBex.Enhanced.Common.Tables;
using SQLite;

namespace WelmeBex.Enhanced.Toyota.Tables {
    public class CustomizationSetting : IEnhancedCodingSetting {
        [PrimaryKey]
        [AutoIncrement]
        [Preserve(Conditional = true)]
        public int Id { get; set; }

        [Preserve(Conditional = true)]
        public int CustomizationItemId { get; set; }

        [Preserve(Conditional = true)]
        public int Value { get; set; }

        [Preserve(Conditional = true)]
        [Ignore]
        public string Name { get; set; }

        [Preserve(Conditional = true)]
        public int NameMetaDataId { get; set; }

        public override string ToString() => Name;

        /// <summary>
        /// Returns false for null. Id and CustomizationItemId are not compared, so two settings
        /// with equal Value and both Names null count as equal.
        /// </summary>
        public bool IsEqualTo(IEnhancedCodingSetting other) => other != null && other.Value == Value && other.Name == Name;
    }
}
