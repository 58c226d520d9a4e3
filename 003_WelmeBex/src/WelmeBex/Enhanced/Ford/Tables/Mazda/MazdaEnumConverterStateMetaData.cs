/*
 * Maps a lookup row that pairs an auto-incremented Id with a display name string.
 */
using SQLite;

namespace WelmeBex.Enhanced.Ford.Tables.Mazda
{
    public class MazdaEnumConverterStateMetaData
    {
        [PrimaryKey, AutoIncrement]
        [Preserve(Conditional = true)]
        public int Id { get; set; }

        [Preserve(Conditional = true)]
        public string DisplayName { get; set; }
    }
}
