/*
 * Holds one description string under an auto-incremented Id as an sqlite-net row.
 */
using SQLite;

namespace WelmeBex.Enhanced.Toyota.Tables {
    public class DTCDescription {
        [PrimaryKey]
        [AutoIncrement]
        [Preserve(Conditional = true)]
        public int Id { get; set; }

        [Preserve(Conditional = true)]
        public string Description { get; set; }
    }
}
