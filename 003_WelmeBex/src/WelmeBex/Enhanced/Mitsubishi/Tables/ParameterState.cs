/*
 * Maps an inclusive raw range from LowValue to HighValue to a display. ParameterConverter returns
 * the Display of the first matching state. ParameterId is indexed for lookups by parameter.
 */
using SQLite;

namespace WelmeBex.Enhanced.Mitsubishi.Tables
{
	public class ParameterState
	{
		[PrimaryKey, AutoIncrement, Preserve(Conditional = true)]
		public int Id { get; set; }

		[Preserve(Conditional = true), Indexed]
		public int ParameterId { get; set; }

		[Preserve(Conditional = true)]
		public long LowValue { get; set; }

		[Preserve(Conditional = true)]
		public long HighValue { get; set; }

		[Preserve(Conditional = true)]
		public int ParameterStateDisplayId { get; set; }

		[Ignore]
		public string Display { get; set; }
	}
}
