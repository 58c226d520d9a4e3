/*
 * Holds category names. GetParameters copies Name into Parameter.Category by matching
 * ParameterCategoryId.
 */
using SQLite;

namespace WelmeBex.Enhanced.FCA.Tables
{
	public class ParameterCategory
	{
		#region Fields

		int _id;
		string _name;

		#endregion

		#region Properties

		[PrimaryKey, AutoIncrement, Preserve(Conditional = true)]
		public int Id { get; set; }

		[Preserve(Conditional = true)]
		public string Name { get; set; }

		#endregion
	}
}
