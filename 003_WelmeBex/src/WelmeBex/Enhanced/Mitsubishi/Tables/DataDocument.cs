/*
 * A stored row for one data document: its name, hardware and application protocols, bus baud rate,
 * bus, and whether it has several SKeys.
 */
using SQLite;

namespace WelmeBex.Enhanced.Mitsubishi.Tables;

public class DataDocument
{
	[PrimaryKey, AutoIncrement, Preserve(Conditional = true)]
	public int Id { get; set; }

	[Preserve(Conditional = true)]
	public string Name { get; set; }

	[Preserve(Conditional = true)]
	public MitsubishiHardwareProtocol HardwareProtocol { get; set; }

	[Preserve(Conditional = true)]
	public MitsubishiApplicationProtocol EnhancedApplicationProtocol { get; set; }

	[Preserve(Conditional = true)]
	public MitsubishiBusBaudrate BaudRate { get; set; }

	[Preserve(Conditional = true)]
	public MitsubishiBus Bus { get; set; }

	[Preserve(Conditional = true)]
	public bool HasMultipleSKeys { get; set; }

	/// <summary>
	/// Marked Ignore, so sqlite-net skips it, and it stays null after a load until code assigns it.
	/// </summary>
	[Ignore]
	public DataDocumentModule[] Modules { get; set; }
}
