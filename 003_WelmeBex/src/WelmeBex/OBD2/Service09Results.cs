namespace WelmeBex.OBD2
{
	using System;

	/// <summary>Represents the Results of Service 09</summary>
	/// <remarks>These are Info Type requests such as Vehicle Identification Number, Calibration ID, etc.</remarks>
	public class Service09Results
	{
		/// <summary>
		/// Each of these parts can fail or be missing on its own, so callers should check every
		/// one.
		/// </summary>
		private readonly VehicleInformation vehicleInformation;
		/// <summary>
		/// The counters come from a separate Info Type request, not from VehicleInformation.
		/// </summary>
		private readonly InPerformanceTrackingCounters trackingCounters;
		private readonly InfoTypeResults infoTypeResults;


		internal Service09Results(VehicleInformation vehicleInformation, InPerformanceTrackingCounters trackingCounters, InfoTypeResults infoTypeResults)
		{
			this.vehicleInformation = vehicleInformation;
			this.trackingCounters = trackingCounters;
			this.infoTypeResults = infoTypeResults;
		}

		/// <summary>Gets the <see cref="VehicleInformation"/> object</summary>
		/// <remarks>This is the result of Info Type 2 request</remarks>
		public VehicleInformation VehicleInformation => vehicleInformation;

		/// <summary>Gets the In Performance Tracking Counters objecr</summary>
		public InPerformanceTrackingCounters TrackingCounters => trackingCounters;

		/// <summary>Gets the Info Type Results</summary>
		public InfoTypeResults InfoTypeResults => infoTypeResults;
	}
}
