using WelmeBex.OBD2.Communications;

namespace WelmeBex.OBD2.Messages
{
    /// <summary>
    /// This works less like normal messages because we need to send different data over the same
    /// header to get the vehicle ready to respond
    /// </summary>
    public class ISOWakeupMessage
    {
        /// <summary>
        /// The property below has its own auto backing, so this field is not what Payload returns.
        /// </summary>
        private readonly byte[] payload;

        internal byte[] Payload { get; }

        internal string PayloadString { get; }
    }
}
