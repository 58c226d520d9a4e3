namespace WelmeBex.Core.Logging;

/// <summary>
/// The app's message log, handed to the library's services that write to it.
/// </summary>
public interface IMessageLogService
{
}
