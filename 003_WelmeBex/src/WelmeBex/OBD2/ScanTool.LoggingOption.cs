namespace WelmeBex.OBD2
{
    public partial class ScanTool
    {
        /// <summary>
        /// Where the scan tool's diagnostic logging goes; none by default.
        /// </summary>
        public LoggingOption LoggingOption { get; set; }
    }

    /// <summary>
    /// Where diagnostic logging is written.
    /// </summary>
    [Flags]
    public enum LoggingOption
    {
        None = 0,
        MessageLog = 1
    }

    public static class LoggingOptionExtensions
    {
        public static bool WritesToMessageLog(this LoggingOption loggingOption) => loggingOption.HasFlag(LoggingOption.MessageLog);
    }
}
