using System.Collections.Generic;
using SQLite;

namespace WelmeBex.Enhanced.FCA.Tables
{
	/// <summary>
	/// Conversion that maps raw values to named states. Neither member carries sqlite-net
	/// attributes.
	/// </summary>
	public class TableConversion : Conversion
	{
		#region Fields

		int _id;
		List<TableConversionState> _states;

		#endregion

		#region Properties

		public int Id { get; set; }

		public List<TableConversionState> States { get; set; }

		#endregion

		/// <summary>
		/// The states' mask, range and text, in order, joined by ';'.
		/// </summary>
		internal override string GetHashString() =>
			string.Join(";", States.Select(s => $"{s.Mask},{s.Min},{s.Max},{s.DisplayName}"));
	}
}
