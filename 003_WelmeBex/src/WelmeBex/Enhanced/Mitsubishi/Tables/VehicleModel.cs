using SQLite;

namespace WelmeBex.Enhanced.Mitsubishi.Tables
{
    /// <summary>
    /// Represents model of vehicle
    /// </summary>
    public class VehicleModel
    {
        /// <summary>
        /// Vehicle model id
        /// </summary>
        [PrimaryKey, AutoIncrement]
        [Preserve(Conditional = true)]
        public int Id { get; set; }

        /// <summary>
        /// Vehicle model name
        /// </summary>
        [Collation("NOCASE")]
        [Preserve(Conditional = true)]
        public string Name { get; set; }
    }
}
