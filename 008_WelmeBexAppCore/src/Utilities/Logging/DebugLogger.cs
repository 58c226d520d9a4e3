using System.Threading.Channels;
using WelmeBex.Core.Logging;
using WelmeBex.OBD2.Logging;

namespace WelmeBex.Utilities.Logging;

/// <summary>
/// The debug log: the messages of the types its settings keep, written in the background to a text
/// file (started again once it outgrows its size) and to the console.
/// </summary>
public sealed class DebugLogger(DebugLoggerSettings settings) : IDebugLogger, IDisposable
{
    private readonly Channel<DebugMessage> messages = Channel.CreateUnbounded<DebugMessage>();
    private Task? writing;
    private StreamWriter? file;
    private static DebugLogger? instance;
    private bool recording;

    /// <summary>
    /// The debug log last started; when none was, one of every message type to the console.
    /// </summary>
    public static DebugLogger BuildInstance() =>
        instance ??= new DebugLogger(new DebugLoggerSettings([], null, Enum.GetValues<DebugMessageType>(), 10, string.Empty, string.Empty, true) { EnableConsole = true });

    /// <summary>
    /// Starts the log for a data logging session, unless it runs already.
    /// </summary>
    public void ActivateRecording()
    {
        if (writing == null)
        {
            recording = true;
            Start(true);
        }
    }

    /// <summary>
    /// Stops the log that <see cref="ActivateRecording"/> started.
    /// </summary>
    public void DisableRecording()
    {
        if (recording)
        {
            recording = false;
            _ = StopAsync();
        }
    }

    public void Start(bool appendToFile)
    {
        instance = this;
        if (settings.EnableTextFile)
        {
            file = new StreamWriter(settings.FilePath, appendToFile || settings.AppendToFile) { AutoFlush = true };
            file.WriteLine($"{settings.AppName} {settings.AppVersion}, units: {settings.UnitSystem}");
        }
        writing = Task.Run(writeMessagesAsync);
    }

    public void AddMessage(DebugMessage message)
    {
        if (settings.MessageTypes.Contains(message.MessageType))
        {
            messages.Writer.TryWrite(message);
        }
    }

    public async Task StopAsync()
    {
        messages.Writer.TryComplete();
        if (writing != null)
        {
            await writing;
        }
    }

    public void Dispose() => file?.Dispose();

    private async Task writeMessagesAsync()
    {
        await foreach (DebugMessage message in messages.Reader.ReadAllAsync())
        {
            string line = $"{message.TimeStamp:O} {message.MessageType}: {message.Message}";
            if (settings.EnableConsole)
            {
                Console.WriteLine(line);
            }
            if (file != null)
            {
                if (file.BaseStream.Length > settings.MaximumFileSizeInMegabytes * 1024L * 1024L)
                {
                    file.BaseStream.SetLength(0);
                }
                file.WriteLine(line);
            }
        }
    }
}
