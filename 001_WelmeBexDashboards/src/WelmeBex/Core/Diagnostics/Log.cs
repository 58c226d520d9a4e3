namespace WelmeBex.Core.Diagnostics
{
    /// <summary>
    /// The default log of the library's own messages, written to the trace listeners.
    /// </summary>
    public sealed class Log
    {
        public static Log Default { get; } = new();

        public LogMessages Message { get; } = new();
    }

    public sealed class LogMessages
    {
        public void Exception(string message, Exception exception) =>
            System.Diagnostics.Trace.TraceError($"{message}: {exception}");
    }
}
