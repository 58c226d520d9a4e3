using SQLite;

namespace WelmeBex.Enhanced.Ford.Tables
{
    /// <summary>
    /// Contains the human-readable description of a specific module.
    /// </summary>
    public class ModuleMetaData
    {
        /// <summary>
        /// Gets or sets the unique identifier of this module meta data object.
        /// </summary>
        [PrimaryKey, AutoIncrement, Preserve(Conditional = true)]
        public int Id { get; set; }

        /// <summary>
        /// Gets or sets the abbreviation of the module which this object applies to.
        /// </summary>
        [Preserve(Conditional = true)]
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets the human-readable description of this module.
        /// </summary>
        [Preserve(Conditional = true)]
        public string Description { get; set; }
    }
}
