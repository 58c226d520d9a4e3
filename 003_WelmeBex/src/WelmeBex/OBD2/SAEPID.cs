using System;

namespace WelmeBex.OBD2.Parameters
{
	/// <summary>
	/// This class represents a particular Parameter ID, loadable in a variety of forms, and useable within
	/// the PIDEngine.
	/// </summary>
	public partial class SAEPID
	{
		/// <summary>
		/// The second byte of the OBD2 command.
		/// </summary>
		/// <value>The sub response.</value>
		public int SubResponse {get; private set;}
	}
}
