namespace WelmeBex.OBD2.Messages
{
    /// <summary>
    /// Can have multiple expected responses
    /// </summary>
    internal class VehicleMessageWithExpectedResponses : VehicleMessage
    {
        /// <summary>
        /// Only sendExpectedResponses is read; NumberOfExpectedResponses has its own auto storage.
        /// </summary>
        private byte numberOfExpectedResponses;
        private bool sendExpectedResponses;

        internal VehicleMessageWithExpectedResponses(params byte[] payload) : base(payload)
        {
        }

        /// <summary>
        /// Can have multiple expected responses
        /// </summary>
        internal byte NumberOfExpectedResponses { get => numberOfExpectedResponses; set => numberOfExpectedResponses = value; }

        /// <summary>
        /// Indicates to request the number of expected responses (should be 1) on request
        /// </summary>
        internal virtual bool SendExpectedResponses
        {
            // Subclasses override this to force false; set it here and the override may still give
            // false.
            get
            {
                return sendExpectedResponses;
            }

            set
            {
                sendExpectedResponses = value;
            }
        }
    }
}
