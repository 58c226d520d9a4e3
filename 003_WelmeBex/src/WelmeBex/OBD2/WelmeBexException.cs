using System;

namespace WelmeBex.OBD2
{
    /// <summary>
    /// Custom exception class for this Namespace
    /// </summary>
    [Serializable]
    public class WelmeBexException : Exception
    {
        /// <summary>
        /// Class constructor
        /// </summary>
        public WelmeBexException() { }

        /// <summary>
        /// Class constructor
        /// </summary>
        /// <param name="message">Exception message</param>
        public WelmeBexException(string message) : base(message) { }
        /// <summary>
        /// Class constructor
        /// </summary>
        /// <param name="message">Exception message</param>
        /// <param name="innerException">Exception that generated this one</param>
        public WelmeBexException(string message, Exception innerException) : base(message, innerException) { }

        /// <summary>
        /// Wraps an exception for display: its message, and its cause as the reason.
        /// </summary>
        public WelmeBexException(Exception innerException) : base(innerException.Message, innerException) { }

        /// <summary>
        /// Why it happened: the message of the wrapped exception's cause, if it has one.
        /// </summary>
        public string? Reason => InnerException?.InnerException?.Message;
    }
}
