/*
 * Holds the app's system PIDs. The only one is the refresh rate in PIDs per second, built on first
 * read. All and enumeration return it as a one-element array made fresh on each call.
 */
using WelmeBex.OBD2.Units;
using WelmeBex.Resources.General;
using System.Collections;

namespace WelmeBex.OBD2.Parameters;

public partial class SystemPIDs : IEnumerable<SystemPID>
{
    private readonly System.Lazy<SystemPID> pidRefreshRate;

    internal SystemPIDs()
    {
        this.pidRefreshRate = new System.Lazy<SystemPID>(() => new SystemPID(Strings.RefreshRatePidsPerSecondText, 0, UnitCategory.None, null));
    }

    public SystemPID PidRefreshRate => this.pidRefreshRate.Value;

    public SystemPID[] All { get => new SystemPID[] { this.PidRefreshRate }; }

    public IEnumerator<SystemPID> GetEnumerator() => ((IEnumerable<SystemPID>)this.All).GetEnumerator();

    IEnumerator IEnumerable.GetEnumerator() => this.GetEnumerator();
}
