/*
 * A row for one code. GetDescription reads Description04Id for Format04 and Description00Id
 * otherwise, and Build points both at the same text.
 */
using SQLite;

namespace WelmeBex.DtcDatabase.Tables;

public class Dtc
{
	[PrimaryKey, AutoIncrement, Preserve(Conditional = true)]
	public int Id { get; set; }

	[Preserve(Conditional = true)]
	public string Code { get; set; }

	[Preserve(Conditional = true)]
	public int Description00Id { get; set; }

	[Preserve(Conditional = true)]
	public int Description04Id { get; set; }
}
