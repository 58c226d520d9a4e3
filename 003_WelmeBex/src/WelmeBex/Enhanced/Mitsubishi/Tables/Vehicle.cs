/*
 * A stored row holding a year and integer ModelId and OptionId under an auto-incremented Id.
 */
using SQLite;

namespace WelmeBex.Enhanced.Mitsubishi.Tables
{
	public class Vehicle
	{
		[PrimaryKey, AutoIncrement, Preserve(Conditional = true)]
		public int Id { get; set; }

		[Preserve(Conditional = true)]
		public int Year { get; set; }

		[Preserve(Conditional = true)]
		public int ModelId { get; set; }

		[Preserve(Conditional = true)]
		public int OptionId { get; set; }
	}
}
