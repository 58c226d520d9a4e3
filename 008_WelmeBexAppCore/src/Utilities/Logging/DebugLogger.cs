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

    public void Start(bool appendToFile)
    {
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
