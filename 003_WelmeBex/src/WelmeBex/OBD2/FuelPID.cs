using System;

namespace WelmeBex.OBD2
{
	/// <summary>
	/// Fuel PID.
	/// </summary>
	public partial class FuelPID : PID
	{
		/// <summary>
		/// Gets the type of the fuel display.
		/// </summary>
		/// <value>The type of the fuel display.</value>
		public FuelDisplayType FuelDisplayType { get; private set; }

		/// <summary>
		/// Gets the short description.
		/// </summary>
		/// <value>The short description.</value>
		public override string ShortDescription { get; }

		/// <summary>
		/// Type of PID.
		/// </summary>
		/// <value>The type.</value>
		public override PIDType PIDType { get; }
	}
}
