/*
 * Holds parameter names. GetParameters sets Parameter.Name from the row whose Id equals
 * ParameterMetaDataId.
 */
using SQLite;

namespace WelmeBex.Enhanced.FCA.Tables
{
	public class ParameterMetaData
	{
		#region Fields

		int _id;
		string _description;

		#endregion

		#region Properties

		[PrimaryKey, AutoIncrement, Preserve(Conditional = true)]
		public int Id { get; set; }

		[Preserve(Conditional = true)]
		public string Name { get; set; }

		#endregion
	}
}
