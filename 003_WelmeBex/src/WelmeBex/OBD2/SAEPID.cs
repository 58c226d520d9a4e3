using System;

namespace WelmeBex.OBD2
{
	/// <summary>
	/// This class represents a particular Parameter ID, loadable in a variety of forms, and useable within
	/// the PIDEngine.
	/// </summary>
	public partial class SAEPID : PID
	{
		/// <summary>
		/// The second byte of the OBD2 command.
		/// </summary>
		/// <value>The sub response.</value>
		public int SubResponse {get; private set;}

		/// <summary>
		/// Returns a short description of this PID
		/// </summary>
		/// <value>The short description.</value>
		public override String ShortDescription { get; }

		/// <summary>
		/// The type of this PID.
		/// </summary>
		/// <value>The type.</value>
		public override PIDType PIDType { get; }

		/// <summary>
		/// Indicates whether the PID is internal or not.
		/// </summary>
		/// <value><c>true</c> if this instance is internal; otherwise, <c>false</c>.</value>
		internal bool IsInternal 
		{ 
			// Read within the library only; set only by SAEPID itself.
			get; 

			private set; 
		}
	}
}
