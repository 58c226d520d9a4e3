/*
 * Stores a Name and Description pair under an auto-incremented Id as an sqlite-net row, with no
 * other columns besides the key.
 */
using SQLite;

namespace WelmeBex.Enhanced.Toyota.Tables {
    public class ModuleMetaData {
        [PrimaryKey]
        [AutoIncrement]
        [Preserve(Conditional = true)]
        public int Id { get; set; }

        [Preserve(Conditional = true)]
        public string Name { get; set; }

        [Preserve(Conditional = true)]
        public string Description { get; set; }
    }
}
