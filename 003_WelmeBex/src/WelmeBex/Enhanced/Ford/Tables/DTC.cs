using SQLite;
using System.Diagnostics;

namespace WelmeBex.Enhanced.Ford.Tables
{
    /// <summary>
    /// Contains information about a specific DTC.
    /// </summary>
    public class DTC
    {
        /// <summary>
        /// Gets or sets the unique identifier of this DTC.
        /// </summary>
        [PrimaryKey, AutoIncrement, Preserve(Conditional = true)]
        public int Id { get; set; }

        /// <summary>
        /// Gets or sets the unique identifier of the vehicle build to which this DTC applies.
        /// </summary>
        [Preserve(Conditional = true)]
        public int VehicleBuildId { get; set; }

        /// <summary>
        /// Gets or sets the DTC code.
        /// </summary>
        [Preserve(Conditional = true)]
        public string Code { get; set; }

        /// <summary>
        /// Gets or sets the name of the module that the DTC is from.
        /// </summary>
        [Preserve(Conditional = true)]
        public string ModuleName { get; set; }

        /// <summary>
        /// Gets or sets the unique identifier of the description of this DTC.
        /// </summary>
        [Preserve(Conditional = true)]
        public int DescriptionId { get; set; }

        /// <summary>
        /// Gets or sets the description of this DTC.
        /// </summary>
        [Ignore]
        public string Description { get; set; }

        /// <summary>
        /// Gets or sets the unique identifier of the help text of this DTC.
        /// </summary>
        [Preserve(Conditional = true)]
        public int HelpTextId { get; set; }

        /// <summary>
        /// Gets or sets the help text of this DTC.
        /// </summary>
        [Ignore]
        public string HelpText { get; set; }

        /// <summary>
        /// Gets or sets whether or not this DTC is from GMR database.
        /// </summary>
        [Preserve(Conditional = true)]
        public bool IsFromGMRDB { get; set; }
    }
}
