using System;
using System.Text;
using WelmeBex.Core.Logging;

namespace WelmeBex.OBD2.Logging
{
    /// <summary>
    /// The library's log: lines go to the app's log service, and connection progress is raised to
    /// whoever shows it.
    /// </summary>
    public class MessageLog
    {
        private readonly IMessageLogService messageLogService;

        public MessageLog()
        {
        }

        public MessageLog(IMessageLogService messageLogService)
        {
            this.messageLogService = messageLogService;
        }

        internal IMessageLogService MessageLogService => messageLogService;

        internal bool IsDebugLoggingEnabled { get; set; }

        /// <summary>
        /// Raised for each progress line written while connecting.
        /// </summary>
        public event EventHandler<MessageLogEventArgs> ConnectionMessageAvailable;

        internal void WriteLine(string message)
        {
            messageLogService?.Write(message);
        }

        /// <summary>
        /// WriteLine under the names the app's parts use.
        /// </summary>
        public void AddLog(string message) => WriteLine(message);

        public void Error(string message) => WriteLine(message);

        internal void WriteConnectionMessage(string message)
        {
            WriteLine(message);
            ConnectionMessageAvailable?.Invoke(this, new MessageLogEventArgs(message));
        }

        /// <summary>
        /// Bytes as uppercase hex pairs separated by spaces, for example "41 0C 1A F8".
        /// </summary>
        internal static string BytesToHexString(byte[] bytes)
        {
            return bytes == null ? string.Empty : BitConverter.ToString(bytes).Replace("-", " ");
        }

        internal static string ASCIIToHexString(string ascii)
        {
            return BytesToHexString(Encoding.ASCII.GetBytes(ascii));
        }
    }
}
