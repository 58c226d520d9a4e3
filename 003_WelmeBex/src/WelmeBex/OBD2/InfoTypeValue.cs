namespace WelmeBex.OBD2
{
	using WelmeBex.OBD2.Units;

	/// <summary>Represents an Info Type and Value</summary>
	/// <remarks>This is not supported in OBD II so they are communicated in modes 09 and 22.  They may also be supplemented with CAN bus requests (00F0)</remarks>
	public class InfoTypeValue
	{
		private readonly string name;
		private readonly int number;
		private readonly InfoTypeValueType valueType;
		private readonly UnitCategory unitCategory;
		/// <summary>
		/// The raw length of this value inside the response data.
		/// </summary>
		private readonly int dataLength;
		/// <summary>
		/// The scale factor and offset turn raw data into a metric value, as raw times scale plus
		/// offset. For example, raw 100 with scale 0.5 and offset -40 gives 10.
		/// </summary>
		private readonly double scaleFactor;
		private readonly double offset;

		/// <summary>Gets the name of the value</summary>
		public string Name => name;

		/// <summary>Gets the description of the value</summary>
		/// <remarks>This is the same as the name. We do not provide additional descriptive information in this release</remarks>
		public string Description => name;

		/// <summary>Gets the number associated with this value</summary>
		public int Number => number;

		/// <summary>Gets the type of value</summary>
		public InfoTypeValueType ValueType => valueType;

		/// <summary>Gets the unit category used by the value</summary>
		public UnitCategory UnitCategory => unitCategory;

		/// <summary>Gets the data length of this value</summary>
		/// <remarks>The expected data length</remarks>
		internal int DataLength => dataLength;

		/// <summary>Gets the Scale Factor to apply to results</summary>
		internal double ScaleFactor => scaleFactor;

		/// <summary>Gets the Offset to apply to results</summary>
		internal double Offset => offset;
	}
}
