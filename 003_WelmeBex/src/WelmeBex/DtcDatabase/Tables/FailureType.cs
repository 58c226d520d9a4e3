/*
 * Links a failure type byte to a Dtc and to its FtbDescription text. GetDescription matches rows
 * on DtcId and Value.
 */
namespace WelmeBex.DtcDatabase.Tables;

public class FailureType
{
	public byte Value { get; set; }

	[Preserve(Conditional = true)]
	public int DtcId { get; set; }

	[Preserve(Conditional = true)]
	public int DescriptionId { get; set; }
}
