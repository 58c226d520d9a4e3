using SQLite;

namespace WelmeBex.Enhanced.FCA.Tables
{
    /// <summary>
    /// Represents DTC object
    /// </summary>
    public class DTC
    {
        #region Database data members: MUST BE CONSISTENT

        /// <summary>
        /// Id of DTC object
        /// </summary>
        [PrimaryKey, AutoIncrement]
        [Preserve(Conditional = true)]
        public int Id { get; set; }

        /// <summary>
        /// DTC (diagnostic trouble code) code
        /// </summary>
        [Preserve(Conditional = true)]
        public string Code { get; set; }

        /// <summary>
        /// DTC failure code
        /// </summary>
        [Preserve(Conditional = true)]
        public string FailureCode { get; set; }

        /// <summary>
        /// Description id of DTC description msg
        /// Foreign key and cascade delete enabled
        /// </summary>
        [Preserve(Conditional = true)]
        public int DescriptionId { get; set; }

        /// <summary>
        /// If <see cref="DescriptionId"/> links to valid description id in the <see cref="DTCDescription"/>,
        /// then it will contain that DTC description; otherwise it will contain empty string (non-null)
        /// </summary>
        [Ignore]
        public string Description { get; set; }

        /// <summary>
        /// Failure description id that links <see cref="DTCFailureDescription"/>
        /// Foreign key and cascade delete enabled
        /// </summary>
        [Preserve(Conditional = true)]
        public int FailureDescriptionId { get; set; }

        /// <summary>
        /// If <see cref="FailureDescriptionId"/> links to valid description id in the <see cref="DTCFailureDescription"/>,
        /// then it will contain that DTC failure description; otherwise it will contain empty string (non-null)
        /// </summary>
        [Ignore]
        public string FailureDescription { get; set; }

        #endregion
    }
}
