using WelmeBex.Core.Logging;

namespace WelmeBex.OBD2.Logging
{
    /// <summary>
    /// An object to hold ongoing OBD2 message logging
    /// </summary>
    public class MessageLog
    {
        /// <summary>
        /// Held as read only, so the service cannot be swapped after construction.
        /// </summary>
        private readonly IMessageLogService messageLogService;

        /// <summary>
        /// Gets the message log service.
        /// </summary>
        /// <value>The message log service.</value>
        internal IMessageLogService MessageLogService => messageLogService;

        /// <summary>
        /// Indicates of debug logging is enabled
        /// </summary>
        internal bool IsDebugLoggingEnabled { get; }
    }
}
