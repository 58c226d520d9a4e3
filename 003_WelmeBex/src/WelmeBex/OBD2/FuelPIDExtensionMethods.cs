namespace WelmeBex.OBD2.Parameters
{
	/// <summary>
	/// Simpler (i.e. not verbose) ways to address Fuel PIDs.
	/// </summary>
	public static class FuelPIDExtensionMethods
	{
		/// <summary>
		/// One shared collection for all extension methods, created when the class is first used.
		/// </summary>
		private static readonly FuelPIDs fuelPids = new FuelPIDs();

		}
}
