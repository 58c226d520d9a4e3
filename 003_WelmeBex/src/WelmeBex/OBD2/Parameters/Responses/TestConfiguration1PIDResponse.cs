namespace WelmeBex.OBD2.Parameters.Responses
{
    /// <summary>
    /// Holds the scale factors reported by the first test configuration, one factor for each
    /// measured quantity it covers.
    /// </summary>
    public class TestConfiguration1PIDResponse : GenericPIDResponse
    {
        /// <summary>
        /// Equivalence Ratio Scale factor
        /// </summary>
        public double EquivalenceRatioScale
        {
            get;
        }
        /// <summary>
        /// Scale factor applied to oxygen sensor voltage readings.
        /// </summary>
        public double OxygenSensorVoltageScale
        {
            get;
        }
        public double OxygenSensorCurrentScale
        {
            get;
        }
        /// <summary>
        /// Scale factor applied to intake manifold pressure readings.
        /// </summary>
        public double IntakeManifoldPressureScale
        {
            get;
        }

        private readonly double equivalenceRatioScale;

        private readonly double oxygenSensorVoltageScale;

        private readonly double oxygenSensorCurrentScale;

        private readonly double intakeManifoldPressureScale;
    }
}
