namespace WelmeBex.OBD2.Parameters.Responses
{
    /// <summary>
    /// This layout has two banks of up to four sensors each, giving eight positions in all.
    /// </summary>
    public class OxygenSensorsPresentPIDResponse : OxygenSensorsPresentBasePIDResponse
    {
        public OxygenSensorBankAvailability Bank1
        {
            get;
        }

        public OxygenSensorBankAvailability Bank2
        {
            get;
        }

        private readonly OxygenSensorBankAvailability bank1;

        private readonly OxygenSensorBankAvailability bank2;
    }
}
