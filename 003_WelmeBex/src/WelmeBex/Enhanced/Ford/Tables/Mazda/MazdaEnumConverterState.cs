/*
 * Maps one enum state row: the integer Value belongs to the converter EnumConverterId, and its
 * metadata id points to the display text.
 */
using SQLite;

namespace WelmeBex.Enhanced.Ford.Tables.Mazda
{
    public class MazdaEnumConverterState
    {
        [PrimaryKey, AutoIncrement]
        [Preserve(Conditional = true)]
        public int Id { get; set; }

        [Preserve(Conditional = true)]
        public int EnumConverterId { get; set; }

        /// <summary>
        /// Not a column, so it stays null after a read until code sets it.
        /// </summary>
        [Ignore]
        public string DisplayName { get; set; }

        [Preserve(Conditional = true)]
        public int Value { get; set; }

        [Preserve(Conditional = true)]
        public int MazdaEnumConverterStateMetaDataId { get; set; }
    }
}
