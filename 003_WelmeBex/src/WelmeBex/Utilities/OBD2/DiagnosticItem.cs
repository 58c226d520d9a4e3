namespace WelmeBex.Utilities.OBD2;

/// <summary>
/// The items of a diagnostic report, one row each on the report's screen, in this order.
/// </summary>
public enum DiagnosticItem
{
    ScanIdentification,
    ScanTool,
    OtherScanTools,
    VehicleInterfaceDevice,
    IP,
    MAC,
    SubVIN,
    ElapsedTime,
    EcmDate,
    EcmScanToolDate,
    ObdStandardCode,
    Confirmation,
    ECM_Count,
    Modules,
    ErrorOrWarnLights,
    MonitorStatus,
    StoredCount,
    PendingCount,
    PermanentCount,
    Dtcs,
    MM_OTC,
    RatioOtc,
    AnswerConversion,
    Calibrations,
    CalibVNs,
    Extended_Recs,
    CommandsSupported,
    UnsupportedCommands,
    BadCommands,
    ElmCommands,
    CommandHistory,
}

/// <summary>
/// How far the reading of one <see cref="DiagnosticItem"/> got.
/// </summary>
public enum DiagnosticItemState
{
    None,
    Successful,
    Failure,
    NotSupported,
    Optional,
    Cancelled,
}
