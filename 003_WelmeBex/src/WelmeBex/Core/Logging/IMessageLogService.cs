namespace WelmeBex.Core.Logging;

/// <summary>
/// The service that takes the program's log and error messages.
/// </summary>
public interface IMessageLogService
{
}
