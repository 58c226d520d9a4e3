namespace WelmeBex.OBD2
{
	using WelmeBex.OBD2.Units;

	/// <summary>Represents an Info Type and Value</summary>
	/// <remarks>This is not supported in OBD II so they are communicated in modes 09 and 22.  They may also be supplemented with CAN bus requests (00F0)</remarks>
	public class InfoTypeValueResponse
	{

		private readonly InfoTypeValue infoTypeValue;
		/// <summary>
		/// This value always stays metric, and any unit conversion is left to the caller.
		/// </summary>
		private double valueMetric;
		/// <summary>
		/// A null here means the value has no defined text, and HasValueDescription checks exactly
		/// this.
		/// </summary>
		private string valueDescription;

		/// <summary>Gets the <see cref="InfoTypeValue"/></summary>
		public InfoTypeValue InfoTypeValue => infoTypeValue;

		/// <summary>Retrieves the value's numeric value</summary>
		/// <remarks>The value is metric</remarks>
		public double ValueMetric { get => valueMetric; internal set => valueMetric = value; }

		/// <summary>Gets the description of the value</summary>
		public string ValueDescription { get => valueDescription; internal set => valueDescription = value; }


		/// <summary>Gets if the <see cref="InfoTypeValue"/> has defined values</summary>
		/// <remarks>True if <see cref="ValueDescription"/> is populated</remarks>
		public bool HasValueDescription => valueDescription != null;
	}
}
