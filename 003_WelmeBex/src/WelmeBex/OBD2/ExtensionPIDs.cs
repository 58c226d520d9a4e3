namespace WelmeBex.OBD2
{
	/// <summary>
	/// The collection of all user PIDs.
	/// </summary>
	public class ExtensionPIDs
	{
		/// <summary>
		/// Internal constructor keeps instances created only within this library.
		/// </summary>
		internal ExtensionPIDs ()
		{
		}
	}
}
