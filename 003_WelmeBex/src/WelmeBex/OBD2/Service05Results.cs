namespace WelmeBex.OBD2 {

	public class Service05Results {

		/// <summary>
		/// Lists sensors reported as available, which may hold more entries than TestResults if
		/// some were not tested.
		/// </summary>
		private readonly System.Collections.Generic.List<OxygenSensorLocation> availableSensors;
		private readonly System.Collections.Generic.List<OxygenSensorTestResult> results;
		/// <summary>
		/// TestResults may still be partial when this is false.
		/// </summary>
		private readonly bool testsComplete;

		public System.Collections.Generic.List<OxygenSensorLocation> AvailableSensors { get; }
		public System.Collections.Generic.List<OxygenSensorTestResult> TestResults { get; }
		public bool TestsComplete { get; }
	}
}
