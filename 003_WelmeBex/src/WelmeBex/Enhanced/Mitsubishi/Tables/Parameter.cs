/*
 * A stored row for one value to read. It holds the Mode and Address to request, where the value's
 * bits lie (BytePosition, BitPosition, Size, Mask, IsLittleEndian), how to scale it, and its unit,
 * parameter and data types. ParameterConverter reads these fields together with the unstored
 * States.
 */
using SQLite;

namespace WelmeBex.Enhanced.Mitsubishi.Tables
{
	public class Parameter
	{
		/// <summary>
		/// Created once with the instance, so Modules returns this same list every time, and items
		/// added through it stay on this object.
		/// </summary>
		private readonly List<Module> modules = new();

		[PrimaryKey, AutoIncrement, Preserve(Conditional = true)]
		public int Id { get; set; }

		[Preserve(Conditional = true)]
		public int DocumentId { get; set; }

		[Preserve(Conditional = true)]
		public int ParameterMetaDataId { get; set; }

		[Preserve(Conditional = true)]
		public string SKey { get; set; }

		[Preserve(Conditional = true)]
		public string DiagVersion { get; set; }

		[Preserve(Conditional = true)]
		public byte Mode { get; set; }

		[Preserve(Conditional = true)]
		public ushort Address { get; set; }

		[Preserve(Conditional = true)]
		public int BytePosition { get; set; }

		[Preserve(Conditional = true)]
		public int BitPosition { get; set; }

		[Preserve(Conditional = true)]
		public bool SizeUnknown { get; set; }

		[Preserve(Conditional = true)]
		public int Size { get; set; }

		[Preserve(Conditional = true)]
		public byte[] Mask { get; set; }

		[Preserve(Conditional = true)]
		public bool IsLittleEndian { get; set; }

		[Preserve(Conditional = true)]
		public double ScaleFactor { get; set; }

		[Preserve(Conditional = true)]
		public double Offset { get; set; }

		[Preserve(Conditional = true)]
		public MitsubishiUnitType UnitType { get; set; }

		[Preserve(Conditional = true)]
		public MitsubishiParameterType ParameterType { get; set; }

		[Preserve(Conditional = true)]
		public MitsubishiDataType DataType { get; set; }

		[Preserve(Conditional = true)]
		public string UniqueId { get; set; }

		[Ignore]
		public string Name { get; set; }

		/// <summary>
		/// Computed and never stored. It shows Mode as two uppercase hex digits and Address as
		/// four. For example, UniqueId "A1" with Mode 0x21 and Address 0x1A2 gives "A1: 21 [01A2]".
		/// </summary>
		[Ignore]
		public string Description => this.UniqueId + ": " + this.Mode.ToString("X2") + " [" + this.Address.ToString("X4") + "]";
		
		[Ignore]
		public ParameterState[] States { get; set; }

		[Ignore]
		public List<Module> Modules => this.modules;
	}
}
