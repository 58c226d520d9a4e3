/*
 * A Nissan trouble-code row with the owning document id, the code text, failure code bytes and a
 * description id. Description is marked Ignore, so it is neither read from nor written to the
 * table.
 */
using WelmeBex.Enhanced.Nissan.Database;
using SQLite;

namespace WelmeBex.Enhanced.Nissan.Tables
{
	public class DTC
	{
		#region Fields

		int _id;
		int _documentId;
		string _code;
		byte[] _failureCodes;
		int _descriptionId;
		string _description;

		#endregion

		#region Properties

		[PrimaryKey, AutoIncrement, Preserve(Conditional = true)]
		public int Id { get; set; }

		[Preserve(Conditional = true)]
		public int DocumentId { get; set; }

		[Preserve(Conditional = true)]
		public string Code { get; set; }

		[Preserve(Conditional = true)]
		public byte[] FailureCodes { get; set; }

		[Preserve(Conditional = true)]
		public int DescriptionId { get; set; }

		[Ignore]
		public string Description { get; set; }

		#endregion
	}
}
