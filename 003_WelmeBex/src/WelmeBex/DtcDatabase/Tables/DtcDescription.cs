/*
 * Holds one code text. Build inserts it before the Dtc row that takes its Id.
 */
using SQLite;

namespace WelmeBex.DtcDatabase.Tables;

public class DtcDescription
{
	[PrimaryKey, AutoIncrement, Preserve(Conditional = true)]
	public int Id { get; set; }

	[Preserve(Conditional = true)]
	public string Description { get; set; }
}
