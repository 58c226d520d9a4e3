namespace WelmeBex.Core.Logging;

/// <summary>
/// A running debug log.
/// </summary>
public interface IDebugLogger
{
}
