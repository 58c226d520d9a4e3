using SQLite;
using System.Diagnostics;

namespace WelmeBex.Enhanced.Ford.Tables
{
    /// <summary>
    /// Represents general information about a specific ECU (module).
    /// </summary>
    public class Module : IModule
    {
        /// <summary>
        /// Gets or sets the identifier of this module.
        /// </summary>
        [PrimaryKey, AutoIncrement, Preserve(Conditional = true)]
        public int Id { get; set; }

        /// <summary>
        /// Gets or sets the identifier of the vehicle build which this module applies to.
        /// </summary>
        [Preserve(Conditional = true)]
        public int VehicleBuildId { get; set; }

        /// <summary>
        /// Gets or sets the protocol which this module uses.
        /// </summary>
        [Preserve(Conditional = true)]
        public FordProtocol Protocol { get; set; }

        /// <summary>
        /// Gets or sets the memory address of this ECU.
        /// </summary>
        [Preserve(Conditional = true)]
        public ushort Address { get; set; }

        /// <summary>
        /// Gets or sets the name of this module.
        /// </summary>
        [Preserve(Conditional = true)]
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets the source of the module.
        /// </summary>
        [Preserve(Conditional = true)]
        public string Source { get; set; }

        /// <summary>
        /// Gets or sets the feature for which this module is included.
        /// </summary>
        [Preserve(Conditional = true)]
        public string Feature { get; set; }

        /// <summary>
        /// Gets or sets the feature category.
        /// </summary>
        [Preserve(Conditional = true)]
        public VehicleFeatureCategory FeatureCategory { get; set; }

        /// <summary>
        /// Gets or sets the description of this module.
        /// </summary>
        [Ignore]
        public string Description { get; set; }

        /// <summary>
        /// Gets a string with the module name combined with the source string.
        /// </summary>
        [Ignore]
        public string NameWithSource => string.IsNullOrEmpty(Source) ? Name : $"{Name} ({Source})";

		/// <summary>
		/// Gets the physical address of the ECU defined in this Module.
		/// </summary>
		[Ignore]
		public ushort PhysicalAddress => Address;

		/// <summary>
		/// Gets the response address of the ECU defined in this Module.
		/// </summary>
		[Ignore]
		public ushort ResponseAddress => (ushort)(Address + 8);

        /// <summary>
        /// Not stored in the table because of the Ignore attribute, and internal, so only this
        /// assembly can read it.
        /// </summary>
        [Ignore]
		internal string GroupingCode => $"{Protocol}_{Name}";
	}
}
