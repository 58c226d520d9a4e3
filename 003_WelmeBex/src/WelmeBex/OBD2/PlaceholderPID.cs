using System;
using System.Linq;

namespace WelmeBex.OBD2.Parameters
{
	/// <summary>
	/// A PID representing a PID read from the OBD2 adapter that is not yet supported by the software.
	/// </summary>
	public partial class PlaceholderPID
	{



		/// <summary>
		/// Gets the name of the module.
		/// </summary>
		/// <value>The name of the module.</value>
		public string ModuleName { get; private set; }
			
	}
}
