/*
 * A stored row of state display text under an auto-incremented Id.
 */
using SQLite;

namespace WelmeBex.Enhanced.Mitsubishi.Tables
{
	public class ParameterStateDisplay
	{
		[PrimaryKey, AutoIncrement, Preserve(Conditional = true)]
		public int Id { get; set; }

		[Preserve(Conditional = true)]
		public string Display { get; set; }
	}
}
