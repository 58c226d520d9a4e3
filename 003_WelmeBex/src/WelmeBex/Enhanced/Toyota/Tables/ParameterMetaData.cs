using SQLite;

namespace WelmeBex.Enhanced.Toyota.Tables
{
    /// <summary>
    /// Holds information about a specific parameter.
    /// </summary>
    public class ParameterMetaData
    {
        /// <summary>
        /// Gets or sets the ID of this parameter.
		/// </summary>
		[PrimaryKey, AutoIncrement, Preserve(Conditional = true)]
		public int Id { get; set; }
		/// <summary>
		/// Gets or sets the name of this parameter.
		/// </summary>
		[Preserve(Conditional = true)]
		public string Name { get; set; }
		/// <summary>
		/// Gets or sets the description of this parameter.
		/// </summary>
		[Preserve(Conditional = true)]
        public string Description { get; set; }
    }
}
