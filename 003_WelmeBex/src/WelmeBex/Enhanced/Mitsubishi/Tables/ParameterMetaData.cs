/*
 * A stored row giving a parameter name an auto-incremented Id.
 */
using SQLite;

namespace WelmeBex.Enhanced.Mitsubishi.Tables
{
	public class ParameterMetaData
	{
		[PrimaryKey, AutoIncrement, Preserve(Conditional = true)]
		public int Id { get; set; }

		[Preserve(Conditional = true)]
		public string Name { get; set; }
	}
}
