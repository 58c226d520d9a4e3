using WelmeBex.OBD2.Parameters;

namespace WelmeBex.Utilities;

/// <summary>
/// Something that shows PID values and tells the PID monitor which PIDs it needs.
/// </summary>
public interface IReadPIDs
{
    PID[] RequiredPIDs { get; }

    event EventHandler RequiredPIDsChanged;
}
