using WelmeBex.OBD2.Logging;

namespace WelmeBex.Core.Logging;

/// <summary>
/// A running debug log.
/// </summary>
public interface IDebugLogger
{
    void AddMessage(DebugMessage message);
}
