namespace WelmeBex.OBD2.Parameters.Responses
{
    /// <summary>
    /// Holds the list of PIDs that a supported-PIDs response reports as available.
    /// </summary>
    public class SupportedPIDsPIDResponse : GenericPIDResponse
    {
        public PID[] PIDs
        {
            get;
        }

        private readonly PID[] pids;
    }
}
