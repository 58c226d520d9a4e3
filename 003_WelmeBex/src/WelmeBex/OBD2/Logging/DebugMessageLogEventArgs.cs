/*
 * Debug log message types, numbered from 1 so a zero default names none, plus event data for a
 * logged DebugMessage or for an exception; the DebugMessage args have an internal constructor, so
 * only this assembly can create them.
 */
using System;

namespace WelmeBex.OBD2.Logging
{
    public enum DebugMessageType
    {
        Information = 1,
        Data = 2,
        ApplicationStatus = 3,
        Alert = 4,
        Error = 5,
    }

    public class DebugMessageLogEventArgs : EventArgs
    {
        internal DebugMessageLogEventArgs(DebugMessage message)
        {
            this.Message = message;
        }

        public DebugMessage Message { get; private set; }
    }

    public class DebugMessageLogExceptionEventArgs : EventArgs
    {
        public DebugMessageLogExceptionEventArgs(Exception exception)
        {
            this.Exception = exception;
        }

        public Exception Exception { set; private get; }
    }
}
