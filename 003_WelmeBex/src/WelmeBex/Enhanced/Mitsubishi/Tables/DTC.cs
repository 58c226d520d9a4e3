/*
 * A stored code row with string Years, Type, Code and FailureCode, plus an int DescriptionId.
 */
using SQLite;

namespace WelmeBex.Enhanced.Mitsubishi.Tables
{
	public class DTC
	{
		[Preserve(Conditional = true)]
		public string Years { get; set; }

		[Preserve(Conditional = true)]
		public string Type { get; set; }

		[Preserve(Conditional = true)]
		public string Code { get; set; }

		[Preserve(Conditional = true)]
		public string FailureCode { get; set; }

		[Preserve(Conditional = true)]
		public int DescriptionId { get; set; }

		/// <summary>
		/// Marked Ignore, so sqlite-net neither stores nor loads it, and code has to fill it after
		/// a query.
		/// </summary>
		[Ignore]
		public string Description { get; set; }
	}
}
