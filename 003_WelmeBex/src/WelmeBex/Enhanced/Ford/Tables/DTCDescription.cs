using SQLite;

namespace WelmeBex.Enhanced.Ford.Tables
{
    /// <summary>
    /// Contains the human-readable description for a specific DTC.
    /// </summary>
    public class DTCDescription
    {
        /// <summary>
        /// Gets or sets the identifier of this DTC description.
        /// </summary>
        [PrimaryKey, AutoIncrement]
        [Preserve(Conditional = true)]
        public int Id { get; set; }

        /// <summary>
        /// Gets or sets the description of the DTC.
        /// </summary>
        [Preserve(Conditional = true)]
        public string Description { get; set; }
    }
}
