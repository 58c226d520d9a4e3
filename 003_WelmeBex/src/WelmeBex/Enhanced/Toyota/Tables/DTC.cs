/*
 * A trouble-code row tied to an ECU by EcuId. It holds the code and failure code strings plus
 * integer ids for its two descriptions.
 */
using SQLite;

namespace WelmeBex.Enhanced.Toyota.Tables {
    public class DTC {
        [PrimaryKey]
        [AutoIncrement]
        [Preserve(Conditional = true)]
        public int Id { get; set; }

        [Preserve(Conditional = true)]
        public int EcuId { get; set; }

        [Preserve(Conditional = true)]
        public string Code { get; set; }

        [Preserve(Conditional = true)]
        public string FailureCode { get; set; }

        [Preserve(Conditional = true)]
        public int DescriptionId { get; set; }

        /// <summary>
        /// Not a column: it stays null after a query until set, while DescriptionId is the stored
        /// value.
        /// </summary>
        [Ignore]
        public string Description { get; set; }

        [Preserve(Conditional = true)]
        public int FailureDescriptionId { get; set; }

        [Ignore]
        public string FailureDescription { get; set; }
    }
}
