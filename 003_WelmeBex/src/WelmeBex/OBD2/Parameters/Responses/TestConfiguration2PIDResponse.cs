namespace WelmeBex.OBD2.Parameters.Responses
{
    /// <summary>
    /// Mass Air Flow Scale factor
    /// </summary>
    public partial class TestConfiguration2PIDResponse : GenericPIDResponse
    {
        /// <summary>
        /// Scale factor applied to mass air flow readings.
        /// </summary>
        public double MassAirFlowScale
        {
            get => this.massAirFlowScale;
        }

    }
}
