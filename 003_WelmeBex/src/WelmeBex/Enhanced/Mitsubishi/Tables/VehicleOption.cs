using SQLite;

namespace WelmeBex.Enhanced.Mitsubishi.Tables
{
    /// <summary>
    /// Represents option of vehicle
    /// </summary>
    public class VehicleOption
    {
        /// <summary>
        /// Vehicle option id
        /// </summary>
        [PrimaryKey, AutoIncrement]
        [Preserve(Conditional = true)]
        public int Id { get; set; }

        /// <summary>
        /// Vehicle option name
        /// </summary>
        [Collation("NOCASE")]
        [Preserve(Conditional = true)]
        public string Name { get; set; }
    }
}
