using WelmeBex.OBD2.Parameters.Converters;

namespace WelmeBex.OBD2.Enhanced.Toyota
{
	/// <summary>
	/// Converts raw Toyota PID bytes, applying a scale factor and an offset.
	/// </summary>
	internal class ToyotaParameterConverter : BaseConverter
	{
		private readonly WelmeBex.Enhanced.Toyota.Utilities.ParameterConverter converter;
		private ToyotaEnhancedPID pid;
		private double unitScaleFactor;
		private double unitOffset;

		/// <summary>
		/// The byte position equals the PID's address length, so the value bytes come after the
		/// address.
		/// </summary>
		internal int BytePosition => this.pid.AddressLength;

		internal ToyotaEnhancedPID PID
		{
			get => this.pid;
			set => this.pid = value;
		}

		internal double UnitScaleFactor
		{
			get => this.unitScaleFactor;
			set => this.unitScaleFactor = value;
		}

		internal double UnitOffset
		{
			get => this.unitOffset;
			set => this.unitOffset = value;
		}
	}
}
