namespace WelmeBex.OBD2.Parameters.Responses
{
    /// <summary>
    /// Reports the secondary air status, and the text shown to the user comes from the status
    /// descriptor.
    /// </summary>
    public class SecondaryAirStatusPIDResponse : PIDResponse
    {
        public SecondaryAirStatus SecondaryAirStatus
        {
            get;
        }

        public override string ValueDescription
        {
            get
            {
                return SecondaryAirStatus.Descriptor;
            }
        }

        public override bool HasValueDescription
        {
            get
            {
                return true;
            }
        }

        private readonly SecondaryAirStatus secondaryAirStatus;
    }
}
