/*
 * Holds the outcome of an oxygen sensor test request: the sensor locations found, the per-sensor
 * test results and a completion flag, all stored exactly as passed in.
 */
namespace WelmeBex.OBD2 {

	public class Service05Results {

		private readonly System.Collections.Generic.List<OxygenSensorLocation> availableSensors;
		private readonly System.Collections.Generic.List<OxygenSensorTestResult> results;
		/// <summary>
		/// Supplied by the caller; nothing here derives it from the results.
		/// </summary>
		private readonly bool testsComplete;

		internal Service05Results(System.Collections.Generic.List<OxygenSensorLocation> availableSensors, System.Collections.Generic.List<OxygenSensorTestResult> results, bool testsComplete)
		{
			this.availableSensors = availableSensors;
			this.results = results;
			this.testsComplete = testsComplete;
		}

		public System.Collections.Generic.List<OxygenSensorLocation> AvailableSensors => availableSensors;
		public System.Collections.Generic.List<OxygenSensorTestResult> TestResults => results;
		public bool TestsComplete => testsComplete;
	}
}
