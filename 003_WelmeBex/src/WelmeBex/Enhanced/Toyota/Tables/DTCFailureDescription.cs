/*
 * Holds one failure description string under its own auto-incremented Id, separate from the plain
 * descriptions.
 */
using SQLite;

namespace WelmeBex.Enhanced.Toyota.Tables {
    public class DTCFailureDescription {
        [PrimaryKey]
        [AutoIncrement]
        [Preserve(Conditional = true)]
        public int Id { get; set; }

        [Preserve(Conditional = true)]
        public string Description { get; set; }
    }
}
