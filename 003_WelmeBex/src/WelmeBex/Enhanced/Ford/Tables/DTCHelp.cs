using SQLite;

namespace WelmeBex.Enhanced.Ford.Tables
{
	/// <summary>
	/// Holds the DTC help text for a given DTC.
	/// </summary>
	public class DTCHelp
	{
		/// <summary>
		/// Gets or sets the identifier of the DTC help object.
		/// </summary>
		[PrimaryKey, AutoIncrement, Preserve(Conditional = true)]
		public int Id { get; set; }

		/// <summary>
		/// Gets or sets the help text of this DTC.
		/// </summary>
		[Preserve(Conditional = true)]
		public string HelpText { get; set; }
	}
}
