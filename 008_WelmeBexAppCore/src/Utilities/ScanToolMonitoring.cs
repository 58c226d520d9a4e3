using WelmeBex.OBD2;
using WelmeBex.Utilities.Settings;

namespace WelmeBex.Utilities;

/// <summary>
/// The screen in front polls the connected vehicle through the PID monitor while it is shown.
/// </summary>
public static class ScanToolMonitoring
{
    public static void AcquirePrimaryMonitoring(this ScanTool scanTool, IPIDMonitor pidMonitor, Preferences preferences)
    {
        if (scanTool.IsConnected)
            pidMonitor.Start();
    }

    /// <summary>
    /// Stops the polling unless a reader (a log or a timer) has it collect.
    /// </summary>
    public static void ReleasePrimaryMonitoring(this ScanTool scanTool, IPIDMonitor pidMonitor)
    {
        if (pidMonitor.PollingState == PollingMode.None)
            pidMonitor.Stop();
    }
}
