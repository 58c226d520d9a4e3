/*
 * Maps a table row holding a major and a minor version; EnhancedDatabase takes the row with the
 * highest Id as current.
 */
using SQLite;

namespace WelmeBex.Enhanced.Common.Tables
{
    public class DatabaseVersion
    {
        int majorVersion;
        int minorVersion;
        int id;

        [PrimaryKey, AutoIncrement]
        [Preserve(Conditional = true)]
        public int Id { get; set; }
        [Preserve(Conditional = true)]
        public int Major { get; set; }
        [Preserve(Conditional = true)]
        public int Minor { get; set; }
    }
}
