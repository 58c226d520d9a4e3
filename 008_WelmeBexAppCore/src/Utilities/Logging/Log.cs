namespace WelmeBex.Utilities.Logging;

/// <summary>
/// The app's status messages, kept in memory while it runs, each with its time and thread.
/// </summary>
public sealed class Log
{
    private readonly List<LogEntry> entries = [];

    public static Log Instance { get; } = new();

    /// <summary>
    /// A copy of the messages, oldest first.
    /// </summary>
    public LogEntry[] EntriesCopy
    {
        get { lock (entries) return [.. entries]; }
    }

    /// <summary>
    /// The number of messages; set lower, the oldest go.
    /// </summary>
    public int Count
    {
        get { lock (entries) return entries.Count; }
        set { lock (entries) entries.RemoveRange(0, Math.Max(0, entries.Count - value)); }
    }

    public void Add(string message)
    {
        lock (entries)
            entries.Add(new LogEntry(DateTime.Now, $"[{Environment.CurrentManagedThreadId}] {message}"));
    }
}

/// <summary>
/// One status message.
/// </summary>
public sealed record LogEntry(DateTime Timestamp, string ThreadInformationPlusMessage);
