using SQLite;

namespace WelmeBex.Enhanced.Toyota.Tables
{
    /// <summary>
    /// Represents a vehicle model.
    /// </summary>
    public class VehicleModel
    {
        /// <summary>
        /// Gets or sets the identifier of this vehicle model.
        /// </summary>
        [PrimaryKey, AutoIncrement, Preserve(Conditional = true)]
        public int Id { get; set; }

        /// <summary>
        /// Gets or sets the name of this vehicle model.
        /// </summary>
        [Collation("NOCASE"), Preserve(Conditional = true)]
        public string Name { get; set; }
    }
}
