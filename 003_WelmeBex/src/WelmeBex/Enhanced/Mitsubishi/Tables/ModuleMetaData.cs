/*
 * A stored row pairing a module Name with its Description under an auto-incremented Id.
 */
using SQLite;

namespace WelmeBex.Enhanced.Mitsubishi.Tables
{
	public class ModuleMetaData
	{
		[PrimaryKey, AutoIncrement, Preserve(Conditional = true)]
		public int Id { get; set; }

		[Preserve(Conditional = true)]
		public string Name { get; set; }

		[Preserve(Conditional = true)]
		public string Description { get; set; }
	}
}
