using System;
using System.Xml;

namespace WelmeBex.OBD2.Parameters
{
	/// <summary>
	/// A string that will uniquely identify this PID from all extended PID.
	/// </summary>
	public partial class UniqueId
	{
		/// <summary>
		/// Constructs a new instance of this class.
		/// </summary>
		/// <param name="value">.</param>
		public UniqueId(string value)
		{
			// Stored as given; a null or empty value is not rejected.
			this.value = value;
		}
	}
}
