/*
 * A stored row tying a module Identifer to a data document by DataDocumentId, with one ushort
 * address for each direction. Module forwards both addresses unchanged.
 */
using SQLite;

namespace WelmeBex.Enhanced.Mitsubishi.Tables
{
	public class DataDocumentModule
	{
		[PrimaryKey, AutoIncrement, Preserve(Conditional = true)]
		public int Id { get; set; }

		[Preserve(Conditional = true)]
		public int DataDocumentId { get; set; }

		[Preserve(Conditional = true)]
		public int Identifer { get; set; }

		[Preserve(Conditional = true)]
		public ushort ToolToEcuAddress { get; set; }

		[Preserve(Conditional = true)]
		public ushort EcuToToolAddress { get; set; }
	}
}
