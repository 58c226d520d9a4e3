using WelmeBex.OBD2.Parameters;
using WelmeBex.OBD2.Parameters.Responses;

namespace WelmeBex.OBD2.TroubleCodes;

/// <summary>
/// Groups the monitor status, PID results and freeze-frame trouble code that accompany a set of
/// trouble codes.
/// </summary>
public class TroubleCodeAdditionalInformation
{
    private static PID[] PIDs
    {
        get;
    }

    private readonly MonitorStatusInfoCollection monitorStatusCollection;
    private readonly PIDResultCollection pidResults;
    private readonly TroubleCode freezeFrameDTC;

    /// <summary>
    /// the current value of the indicator, MIL
    /// </summary>
    public System.Nullable<bool> IsMILOn
    {
        // Null is a separate state from false, so callers must not read a missing value as the
        // indicator being off.
        get;
    }

    /// <summary>
    /// The MIL indicator status as a human-friendly string value
    /// </summary>
    public string MILStatus
    {
        get;
    }

    public PIDResultCollection PIDResults
    {
        get;
    }

    /// <summary>
    /// The single code whose freeze frame was captured; other codes in the group carry no
    /// freeze-frame data here.
    /// </summary>
    public TroubleCode FreezeFrameDTC
    {
        get;
    }
}
