/*
 * Stores a single text Name under an auto-incremented Id as an sqlite-net row.
 */
using SQLite;

namespace WelmeBex.Enhanced.Toyota.Tables {
    public class CustomizationMetaData {
        [PrimaryKey]
        [AutoIncrement]
        [Preserve(Conditional = true)]
        public int Id { get; set; }

        [Preserve(Conditional = true)]
        public string Name { get; set; }
    }
}
