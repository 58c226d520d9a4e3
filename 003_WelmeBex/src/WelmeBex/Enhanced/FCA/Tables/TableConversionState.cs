/*
 * One state of a table conversion, tied to its table by TableConversionId, with Mask, Min and Max
 * stored as long columns. DisplayName is not a column, and GetParameters fills it from the state's
 * metadata row.
 */
using SQLite;

namespace WelmeBex.Enhanced.FCA.Tables
{
	public class TableConversionState
	{
		#region Fields

		int _id;
		int _tableConversionId;
		string _displayName;
		int _tableConversionStateMetaDataId;
		long _mask;
		long _min;
		long _max;

		#endregion

		#region Properties

		[PrimaryKey, AutoIncrement, Preserve(Conditional = true)]
		public int Id { get; set; }

		[Preserve(Conditional = true)]
		public int TableConversionId { get; set; }

		[Ignore]
		public string DisplayName { get; set; }

		[Preserve(Conditional = true)]
		public int TableConversionStateMetaDataId { get; set; }

		[Preserve(Conditional = true)]
		public long Mask { get; set; }

		[Preserve(Conditional = true)]
		public long Min { get; set; }

		[Preserve(Conditional = true)]
		public long Max { get; set; }

		#endregion
	}
}
