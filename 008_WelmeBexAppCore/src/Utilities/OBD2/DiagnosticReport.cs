using WelmeBex.OBD2;
using WelmeBex.Utilities.Core;

namespace WelmeBex.Utilities.OBD2;

/// <summary>
/// What a diagnostic report read from the vehicle: each item's value and the state of its read.
/// </summary>
public class DiagnosticReport
{
    public Dictionary<DiagnosticItem, DiagnosticItemState> DataItemStates { get; set; } = [];

    public bool IsScanIdentificationSupported { get; set; }
    public DiagnosticItemState ScanIdentificationState { get; set; }

    public DiagnosticItemState ScanToolState { get; set; }
    public bool IsUnknownToolDetected { get; set; }
    public string? ScanToolDetected { get; set; }
    public string? VehicleInterfaceDevice { get; set; }
    public string? IP { get; set; }
    public bool IsDeviceOnline { get; set; }
    public string? MAC { get; set; }
    public string? SubVIN { get; set; }

    public DiagnosticItemState EcmScanToolDateState { get; set; }
    public bool IsEcmScanToolDateInError { get; set; }
    public string? StringEcmScanToolDate { get; set; }

    public DiagnosticItemState ObdStandardCodeState { get; set; }
    public OBD_Standards? ObdStandardCode { get; set; }
    public OBD_Type? OBDTypeCode { get; set; }
    public string? ProtocolName { get; set; }

    public int EcmCount { get; set; }
    public DiagnosticItemState ECMsState { get; set; }
    public List<string> ModuleIdentificationStatuses { get; set; } = [];

    public DiagnosticItemState EngineLampState { get; set; }
    public string? LampStatus { get; set; }
    public string? MonitorStates { get; set; }

    public DiagnosticItemState RetrievedDTCsState { get; set; }
    public List<string> RetrievedDTCs { get; set; } = [];
    public DiagnosticItemState PendingDTCsState { get; set; }
    public List<string> PendingDTCs { get; set; } = [];
    public DiagnosticItemState PermanentDTCsState { get; set; }
    public List<string> PermanentDTCs { get; set; } = [];
    public DiagnosticItemState TroubleCodesState { get; set; }
    public List<string> TroubleCodes { get; set; } = [];

    public List<TestResult> Mode6Results { get; set; } = [];
    public DiagnosticItemState OxygenTestResultsState { get; set; }
    public List<OxygenSensorTestResult> OxygenTestResults { get; set; } = [];

    public DiagnosticItemState CalibrationIdsState { get; set; }
    public string[] CalibrationIds { get; set; } = [];
    public string StringCalibrationIds => string.Join(", ", CalibrationIds);
    public DiagnosticItemState CalibrationVerificationNumbersState { get; set; }
    public string[] CalibrationVerificationNumbers { get; set; } = [];
    public string StringCalibrationVerificationNumbers => string.Join(", ", CalibrationVerificationNumbers);

    public DiagnosticItemState ExtendedPIDStatesState { get; set; }
    public int ExtendedPIDStatesNumber { get; set; }
    public string? ExtendedPIDStatesSummary { get; set; }
    public string? ExtendedPIDStatesSummaryString { get; set; }
    public bool ExtendedRequestsSent { get; set; }

    public string? NumberOfSupportedCommands { get; set; }
    public string? NumberOfUnsupportedCommands { get; set; }
    public string? NumberOfBadCommands { get; set; }
    public string? NumberOfElmCommands { get; set; }
    public string? CommandHistory { get; set; }
}
