namespace WelmeBex.OBD2
{
	/// <summary>Represents an In Performance Tracking Counter</summary>
	/// <remarks>Provides the number times regulated components of the engine met their conditions for propert operations and testing. Each ECU implement these differently</remarks>
	public class InPerformanceTrackingCounter {
        /// <summary>
        /// The counter id is also kept as display text in trackingCounterString.
        /// </summary>
        private readonly int trackingCounter;
        /// <summary>
        /// Compression and spark engines use different counter sets, so the same id can stand for a
        /// different counter.
        /// </summary>
        private readonly bool isCompressionEngine;
        private readonly int value;
        /// <summary>
        /// Counters are reported per ECU and are not summed across ECUs.
        /// </summary>
        private readonly EcuId ecuId;
        private readonly string ecuName;
        private readonly string trackingCounterString;
        private readonly string description;
        /// <summary>Gets the ECU ID</summary>
        /// <summary>
        /// The counter at its index in the order SAE J1979 sends them, named after the tracker of a
        /// spark or a compression engine.
        /// </summary>
        internal InPerformanceTrackingCounter(int trackingCounter, bool isCompressionEngine, int value, EcuId ecuId, string ecuName)
        {
            this.trackingCounter = trackingCounter;
            this.isCompressionEngine = isCompressionEngine;
            this.value = value;
            this.ecuId = ecuId;
            this.ecuName = ecuName;
            trackingCounterString = isCompressionEngine ? ((InPerformanceTrackerCompression)trackingCounter).ToString() : ((InPerformanceTracker)trackingCounter).ToString();
            description = trackingCounterString;
        }

        public EcuId EcuId => ecuId;
        /// <summary>Gets the ECU's Name</summary>
        public string EcuName => ecuName;
        /// <summary>Gets the tracking counter as a string</summary>
        public string TrackingCounter => trackingCounterString;
        /// <summary>Gets the tracking counter descaltion</summary>
        public string Description => description;
        /// <summary>Gets the Tracking Counter Value</summary>
        public int Value => value;
    }
}
