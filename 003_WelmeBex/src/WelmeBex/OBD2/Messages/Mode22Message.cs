using WelmeBex.Resources;

namespace WelmeBex.OBD2.Messages
{
    /// <summary>
    /// Used for making requests via mode 22
    /// </summary>
    internal class Mode22Message : VehicleMessageWithExpectedResponses
    {
        /// <summary>
        /// When true, the override returns false whatever the base setting holds.
        /// </summary>
        private readonly bool forceOverrideDontSendExpectedResponses;

        internal int ItemNumber { get; }

        /// <summary>
        /// Indicates if expected responses should be sent with this communication.
        /// </summary>
        internal override bool SendExpectedResponses
        {
            get
            {
                // The override can only turn expected responses off, never on.
                return forceOverrideDontSendExpectedResponses ? false : base.SendExpectedResponses;
            }
        }
    }
}
