/*
 * Exposes four scale factors from a test-configuration response as read-only doubles backed by
 * private fields.
 */
namespace WelmeBex.OBD2.Parameters.Responses
{
    public partial class TestConfiguration1PIDResponse : GenericPIDResponse
    {
        /// <summary>
        /// Equivalence Ratio Scale factor
        /// </summary>
        public double EquivalenceRatioScale
        {
            get => this.equivalenceRatioScale;
        }
        public double OxygenSensorVoltageScale
        {
            get => this.oxygenSensorVoltageScale;
        }
        public double OxygenSensorCurrentScale
        {
            get => this.oxygenSensorCurrentScale;
        }
        public double IntakeManifoldPressureScale
        {
            get => this.intakeManifoldPressureScale;
        }




    }
}
