/*
 * Holds the text for a failure type byte. Build inserts these first, so FailureType rows can take
 * their Ids.
 */
using SQLite;

namespace WelmeBex.DtcDatabase.Tables;

public class FtbDescription
{
	[PrimaryKey, AutoIncrement, Preserve(Conditional = true)]
	public int Id { get; set; }

	[Preserve(Conditional = true)]
	public string Description { get; set; }
}
