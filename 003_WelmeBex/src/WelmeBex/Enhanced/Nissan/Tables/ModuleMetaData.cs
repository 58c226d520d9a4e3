/*
 * A Nissan module metadata row that stores a name and a description under an auto-assigned Id.
 */
using SQLite;

namespace WelmeBex.Enhanced.Nissan.Tables
{
	public class ModuleMetaData
	{
		#region Fields

		int _id;
		string _name;
		string _description;

		#endregion

		#region Properties

		[PrimaryKey, AutoIncrement, Preserve(Conditional = true)]
		public int Id { get; set; }

		[Preserve(Conditional = true)]
		public string Name { get; set; }

		[Preserve(Conditional = true)]
		public string Description { get; set; }

		#endregion
	}
}
