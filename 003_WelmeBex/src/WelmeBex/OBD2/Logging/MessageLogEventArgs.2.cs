/*
 * Event-data classes for logging: plain message strings, DebugMessage values and exceptions.
 */
using System;


namespace WelmeBex.OBD2.Logging
{
    public class MessageLogEventArgs : EventArgs
    {
        public MessageLogEventArgs(string message)
        {
        }

        public string Message { get; private set; }
    }

    public class DebugMessageLogEventArgs : EventArgs
    {
        /// <summary>
        /// The constructor is internal, so only code in this assembly can create these arguments.
        /// </summary>
        internal DebugMessageLogEventArgs(DebugMessage message)
        {
        }

        public DebugMessage Message { get; private set; }
    }

    public class DebugMessageLogExceptionEventArgs : EventArgs
    {
        public DebugMessageLogExceptionEventArgs(Exception exception)
        {
        }

        /// <summary>
        /// Exception can only be set.
        /// </summary>
        public Exception Exception { set { } }
    }
}
