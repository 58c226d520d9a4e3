using System.Collections;

namespace WelmeBex.OBD2.Parameters;

public partial class SystemPIDs : IEnumerable<SystemPID>
{
    private readonly System.Lazy<SystemPID> pidRefreshRate;

    public SystemPID PidRefreshRate => this.pidRefreshRate.Value;

    /// <summary>
    /// A new single-item array, which forces the lazy PID to be built.
    /// </summary>
    public SystemPID[] All { get => new SystemPID[] { this.PidRefreshRate }; }
}
