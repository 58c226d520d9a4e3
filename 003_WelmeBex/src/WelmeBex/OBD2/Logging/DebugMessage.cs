using System;

namespace WelmeBex.OBD2.Logging
{
    /// <summary>
    /// Debug message.
    /// </summary>
    public class DebugMessage
    {
        #region Data Members

        /// <summary>
        /// Backing fields for the private setters, so a message cannot change after construction.
        /// </summary>
        private string internalMsg;
        private DateTime internalTimeStamp;
        private DebugMessageType internalMsgType;

        #endregion

        #region Constructors

        /// <summary>
        /// Creates and initializes a new instance of the DebugMessage class.
        /// </summary>
        /// <param name="message">Debug message.</param>
        /// <param name="messageType">The type of debug Message.</param>
        /// <param name="timeStamp">The timestamp the message was generated at.</param>
        public DebugMessage(string message, DebugMessageType messageType, DateTime timeStamp)
            : this(messageType, timeStamp)
        {
            Message = message;
        }

        public DebugMessage(string message, DebugMessageType messageType)
            : this(message, messageType, DateTime.Now)
        {
        }

        /// <summary>
        /// Creates and initializes a new instance of the DebugMessage class.
        /// </summary>
        /// <param name="messageType">The type of debug Message.</param>
        /// <param name="timeStamp">The timestamp the message was generated at.</param>
        internal DebugMessage(DebugMessageType messageType, DateTime timeStamp)
        {
            MessageType = messageType;
            TimeStamp = timeStamp;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Debug message.
        /// </summary>
        public virtual string Message
        {
            // Virtual so a subclass can build its own message text; CommunicationDebugMessage
            // overrides it.
            get { return internalMsg; }
            private set { internalMsg = value; }
        }

        /// <summary>
        /// TimeStamp for when the debug message was created.
        /// </summary>
        public DateTime TimeStamp
        {
            // A timestamp never assigned reads as DateTime.MinValue.
            get { return internalTimeStamp; }
            private set { internalTimeStamp = value; }
        }

        /// <summary>
        /// Type of debug message.
        /// </summary>
        public DebugMessageType MessageType
        {
            get { return internalMsgType; }
            private set { internalMsgType = value; }
        }

        #endregion
    }
}
