using System;
using System.Linq;

namespace WelmeBex.OBD2
{
	/// <summary>
	/// A PID representing a PID read from the OBD2 adapter that is not yet supported by the software.
	/// </summary>
	public partial class PlaceholderPID : PID
	{
		/// <summary>
		/// Kept as a field so the PIDType reported can differ per placeholder instance.
		/// </summary>
		private PIDType pidType;

		/// <summary>
		/// Returns a short description of this PID
		/// </summary>
		/// <value>The short description.</value>
		public override String ShortDescription { get; }

		/// <summary>
		/// Gets the manufacturer.
		/// </summary>
		/// <value>The manufacturer.</value>
		public string Manufacturer { get; private set; }

		/// <summary>
		/// Gets the name of the module.
		/// </summary>
		/// <value>The name of the module.</value>
		public string ModuleName { get; private set; }
			
		/// <summary>
		/// Gets the type of the PID.
		/// </summary>
		/// <value>The type of the PID.</value>
		public override PIDType PIDType { get; }
	}
}
