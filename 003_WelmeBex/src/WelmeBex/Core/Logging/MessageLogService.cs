/*
 * Sends every log call through Post, which writes one line to System.Diagnostics.Trace. The level
 * name is the line's category, and the tag, when there is one, comes before the message.
 */
using System.Diagnostics;

namespace WelmeBex.Core.Logging
{
    /// <summary>
    /// The app's message log: each entry goes to the trace listeners with its level and tag.
    /// </summary>
    public class MessageLogService : IMessageLogService
    {
        public void WriteMessage(string message) => Post(LogLevel.INFO, null, message);

        /// <summary>
        /// The exception's type name serves as the tag, and the full exception follows the message
        /// on a new line.
        /// </summary>
        public void WriteException(string message, Exception exception) => Post(LogLevel.ERROR, exception.GetType().Name, $"{message}{Environment.NewLine}{exception}");

        public void LogMessage(string tag, string message) => Post(LogLevel.INFO, tag, message);

        /// <summary>
        /// Post(WARN, "Net", "timeout") writes "Net: timeout" under the category "WARN". A null or
        /// empty tag writes the message alone.
        /// </summary>
        public void Post(LogLevel level, string tag, string message) =>
            Trace.WriteLine(string.IsNullOrEmpty(tag) ? message : $"{tag}: {message}", level.ToString());

        public void Write(string message) => Post(LogLevel.DEBUG, null, message);

        public void Error(Exception exception, object sender) => Post(LogLevel.ERROR, sender?.GetType().Name, exception.ToString());
    }
}
