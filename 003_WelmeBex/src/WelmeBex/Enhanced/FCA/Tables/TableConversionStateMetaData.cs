/*
 * Holds state texts. GetParameters copies DisplayName into each TableConversionState by matching
 * TableConversionStateMetaDataId.
 */
using SQLite;

namespace WelmeBex.Enhanced.FCA.Tables
{
	public class TableConversionStateMetaData
	{
		#region Fields

		int _id;
		string _displayName;

		#endregion

		#region Properties

		[PrimaryKey, AutoIncrement, Preserve(Conditional = true)]
		public int Id { get; set; }

		[Preserve(Conditional = true)]
		public string DisplayName { get; set; }

		#endregion
	}
}
