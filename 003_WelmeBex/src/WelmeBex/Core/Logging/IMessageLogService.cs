namespace WelmeBex.Core.Logging
{
    /// <summary>
    /// How much a logged entry matters, from the most detailed to the most severe.
    /// </summary>
    public enum LogLevel
    {
        VERBOSE,
        DEBUG,
        INFO,
        WARN,
        ERROR,
    }

    /// <summary>
    /// The app's message log; the app supplies it.
    /// </summary>
    public interface IMessageLogService
    {
        void WriteMessage(string message);

        void WriteException(string message, Exception exception);

        void LogMessage(string tag, string message);

        void Post(LogLevel level, string tag, string message);

        void Write(string message);

        void Error(Exception exception, object sender);
    }
}
