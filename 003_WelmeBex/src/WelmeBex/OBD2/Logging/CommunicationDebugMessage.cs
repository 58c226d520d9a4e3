/*
 * Debug message for one exchange, storing the command text sent and the response text received.
 * Its constructor calls the base constructor that sets only the type and timestamp, so the base
 * Message stays unset. The Message override instead builds the text from Sent and Received each
 * time it is read, for example "Sent: ATZ Received: OK".
 */
namespace WelmeBex.OBD2.Logging
{
    /// <summary>
    /// Represents communication debug messages.
    /// </summary>
    public partial class CommunicationDebugMessage : DebugMessage
    {
        #region Data Members

        private string writtenCommand;
        private string readResponse;

        #endregion

        internal CommunicationDebugMessage(string sent, string received, DebugMessageType messageType, DateTime timeStamp)
            : base(messageType, timeStamp)
        {
            writtenCommand = sent;
            readResponse = received;
        }

        #region Properties

        /// <summary>
        /// Debug message sent.
        /// </summary>
        public string Sent
        {
            get { return writtenCommand; }
            private set { writtenCommand = value; }
        }

        /// <summary>
        /// Debug message read.
        /// </summary>
        public string Received
        {
            get { return readResponse; }
            private set { readResponse = value; }
        }

        /// <summary>
        /// Debug message text.
        /// </summary>
        public override string Message => $"Sent: {Sent} Received: {Received}";

        #endregion
    }
}
