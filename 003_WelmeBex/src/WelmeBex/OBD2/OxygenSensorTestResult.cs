/*
 * Pairs one oxygen sensor location with its O2 test results, both kept as passed in.
 */
namespace WelmeBex.OBD2 {

	public class OxygenSensorTestResult {

		private readonly OxygenSensorLocation oxygenSensorLocation;
		private readonly System.Collections.Generic.List<TIDResultO2> tids;

		internal OxygenSensorTestResult(OxygenSensorLocation oxygenSensorLocation, System.Collections.Generic.List<TIDResultO2> tids)
		{
			this.oxygenSensorLocation = oxygenSensorLocation;
			this.tids = tids;
		}

		public OxygenSensorLocation OxygenSensor => oxygenSensorLocation;
		/// <summary>
		/// Returns the stored list itself, so changes made through it reach this object.
		/// </summary>
		public System.Collections.Generic.List<TIDResultO2> TIDs => tids;
	}
}
