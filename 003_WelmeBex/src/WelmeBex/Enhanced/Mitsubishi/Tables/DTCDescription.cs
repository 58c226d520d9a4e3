/*
 * A text row with an auto-incremented Id that other rows can reference.
 */
using SQLite;

namespace WelmeBex.Enhanced.Mitsubishi.Tables
{
	public class DTCDescription
	{
		[PrimaryKey, AutoIncrement, Preserve(Conditional = true)]
		public int Id { get; set; }

		[Preserve(Conditional = true)]
		public string Description { get; set; }
	}
}
