/*
 * Holds Nissan trouble-code texts, one per Id, for a DTC's DescriptionId to refer to.
 */
using SQLite;

namespace WelmeBex.Enhanced.Nissan.Tables
{
	public class DTCDescription
	{
		#region Fields

		int _id;
		string _description;

		#endregion

		#region Properties

		[PrimaryKey, AutoIncrement, Preserve(Conditional = true)]
		public int Id { get; set; }

		[Preserve(Conditional = true)]
		public string Description { get; set; }

		#endregion
	}
}
