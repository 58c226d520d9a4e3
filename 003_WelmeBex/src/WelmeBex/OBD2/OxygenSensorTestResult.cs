namespace WelmeBex.OBD2 {

	/// <summary>
	/// Each result pairs one oxygen sensor location with its test results, one per TID.
	/// </summary>
	public class OxygenSensorTestResult {

		private readonly OxygenSensorLocation oxygenSensorLocation;
		private readonly System.Collections.Generic.List<TIDResultO2> tids;

		public OxygenSensorLocation OxygenSensor { get; }
		public System.Collections.Generic.List<TIDResultO2> TIDs { get; }
	}
}
