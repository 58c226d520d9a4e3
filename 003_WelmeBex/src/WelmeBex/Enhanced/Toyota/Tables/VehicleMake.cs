using SQLite;

namespace WelmeBex.Enhanced.Toyota.Tables
{
    /// <summary>
    /// Represents a vehicle make.
    /// </summary>
    public class VehicleMake
    {
        /// <summary>
        /// Gets or sets the identifier of this vehicle make.
        /// </summary>
        [PrimaryKey, AutoIncrement, Preserve(Conditional = true)]
        public int Id { get; set; }

        /// <summary>
        /// Gets or sets the name of this vehicle make.
        /// </summary>
        [Collation("NOCASE"), Preserve(Conditional = true)]
        public string Name { get; set; }
    }
}
