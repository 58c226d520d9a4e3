using WelmeBex.OBD2.Parameters;
using WelmeBex.OBD2.Parameters.Responses;

namespace WelmeBex.OBD2.TroubleCodes;

/// <summary>
/// Groups the monitor status, PID results and freeze-frame trouble code that accompany a set of
/// trouble codes.
/// </summary>
public class TroubleCodeAdditionalInformation
{
    /// <summary>
    /// The PIDs read with the codes: the monitor status with the MIL, and how long and how far the
    /// vehicle has run with the MIL on and since the codes were cleared.
    /// </summary>
    internal static PID[] PIDs
    {
        get;
    } = { PID.SAE.MonitorStatusSinceCodesCleared01, PID.SAE.DistanceTraveledWithMILOn, PID.SAE.TimeRunWithMILOn,
          PID.SAE.NumWarmUpsSinceCodesCleared, PID.SAE.DistanceSinceCodesCleared, PID.SAE.TimeSinceTroubleCodesCleared };

    private readonly MonitorStatusInfoCollection monitorStatusCollection;
    private readonly PIDResultCollection pidResults;
    private readonly TroubleCode freezeFrameDTC;

    internal TroubleCodeAdditionalInformation(MonitorStatusInfoCollection monitorStatusCollection, PIDResultCollection pidResults, TroubleCode freezeFrameDTC)
    {
        this.monitorStatusCollection = monitorStatusCollection;
        this.pidResults = pidResults;
        this.freezeFrameDTC = freezeFrameDTC;
    }

    /// <summary>
    /// the current value of the indicator, MIL
    /// </summary>
    public System.Nullable<bool> IsMILOn
    {
        // Null is a separate state from false, so callers must not read a missing value as the
        // indicator being off.
        get => monitorStatusCollection?.Any == true ? monitorStatusCollection.IsMILOn : null;
    }

    /// <summary>
    /// The MIL indicator status as a human-friendly string value
    /// </summary>
    public string MILStatus
    {
        get => IsMILOn switch { true => "On", false => "Off", null => "N/A" };
    }

    public PIDResultCollection PIDResults
    {
        get => pidResults;
    }

    /// <summary>
    /// The single code whose freeze frame was captured; other codes in the group carry no
    /// freeze-frame data here.
    /// </summary>
    public TroubleCode FreezeFrameDTC
    {
        get => freezeFrameDTC;
    }
}
