/*
 * Pairs a long Value with its Display text for one parameter, linked by ParameterId.
 */
using SQLite;

namespace WelmeBex.Enhanced.Toyota.Tables {
    public class ParameterState {
        [PrimaryKey]
        [AutoIncrement]
        [Preserve(Conditional = true)]
        public int Id { get; set; }

        /// <summary>
        /// [Indexed] makes sqlite-net create an index on this column along with the table, so
        /// lookups by ParameterId need not scan every row.
        /// </summary>
        [Preserve(Conditional = true)]
        [Indexed]
        public int ParameterId { get; set; }

        [Preserve(Conditional = true)]
        public long Value { get; set; }

        [Preserve(Conditional = true)]
        public string Display { get; set; }
    }
}
