/*
 * Maps a build row for the Mdx tables, with a ModelKey column alongside the model name and
 * subtype.
 */
using SQLite;

namespace WelmeBex.Enhanced.Ford.Tables
{
    public class VehicleBuildMdx
    {
        [PrimaryKey, AutoIncrement]
        [Preserve(Conditional = true)]
        public int Id { get; set; }

        [Preserve(Conditional = true)]
        public int Year { get; set; }

        [Preserve(Conditional = true)]
        [Collation("NOCASE")]
        public string Model { get; set; }

        /// <summary>
        /// Like Model and SubType, this is compared case-insensitively by SQLite, so a lookup of
        /// "ab1" also finds "AB1".
        /// </summary>
        [Preserve(Conditional = true)]
        [Collation("NOCASE")]
        public string ModelKey { get; set; }

        [Preserve(Conditional = true)]
        [Collation("NOCASE")]
        public string SubType { get; set; }
    }
}
