using SQLite;

namespace WelmeBex.Enhanced.Toyota.Tables
{
    /// <summary>
    /// Represents a vehicle option.
    /// </summary>
    public class VehicleOption
    {
        /// <summary>
        /// Gets or sets the identifier of this vehicle option.
        /// </summary>
        [PrimaryKey, AutoIncrement, Preserve(Conditional = true)]
        public int Id { get; set; }

        /// <summary>
        /// Gets or sets the name of this vehicle option.
        /// </summary>
        [Collation("NOCASE"), Preserve(Conditional = true)]
        public string Name { get; set; }
    }
}
