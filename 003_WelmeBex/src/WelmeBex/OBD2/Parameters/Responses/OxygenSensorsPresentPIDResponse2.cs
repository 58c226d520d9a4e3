namespace WelmeBex.OBD2.Parameters.Responses
{
    /// <summary>
    /// This layout has four banks of two sensors each, which also covers eight sensor positions but
    /// splits them differently across the banks.
    /// </summary>
    public class OxygenSensorsPresentPIDResponse2 : OxygenSensorsPresentBasePIDResponse
    {
        public OxygenSensorBankAvailability2 Bank1
        {
            get;
        }

        public OxygenSensorBankAvailability2 Bank2
        {
            get;
        }

        public OxygenSensorBankAvailability2 Bank3
        {
            get;
        }

        public OxygenSensorBankAvailability2 Bank4
        {
            get;
        }

        private readonly OxygenSensorBankAvailability2 bank1;

        private readonly OxygenSensorBankAvailability2 bank2;

        private readonly OxygenSensorBankAvailability2 bank3;

        private readonly OxygenSensorBankAvailability2 bank4;
    }
}
