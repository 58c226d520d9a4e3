using System.Net;
using System.Text.Json.Serialization;
using System.Text.RegularExpressions;
using WelmeBex.OBD2.Units;
using WelmeBex.OBD2;
using WelmeBex.Utilities.Core;
using WelmeBex.Utilities.Temperature;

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

    [JsonIgnore]
    public List<TestResult> Mode6Results { get; set; } = [];
    public DiagnosticItemState OxygenTestResultsState { get; set; }
    [JsonIgnore]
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

    /// <summary>
    /// The freeze frames read for the report; none unless the settings show them.
    /// </summary>
    [JsonIgnore]
    public List<FreezeFrame> FreezeFrames { get; set; } = [];

    public string? VIN { get; set; }

    /// <summary>
    /// The report as HTML, with its style and script, once formatted for printing or sharing.
    /// </summary>
    public string FormattedHtmlContent { get; set; } = string.Empty;
    public string FormattedCssContent { get; set; } = string.Empty;
    public string FormattedJavaScriptContent { get; set; } = string.Empty;

    /// <summary>
    /// The template's lines, with its {VehicleInfo} line turned into a table row for each item
    /// read, the element with the status-ready id given the monitor states, and the element with
    /// the office-contact id left out while its tag was not personalised. The VIN is emptied, or
    /// else masked but for its last six characters when hidden.
    /// </summary>
    public string PopulateFormattedVehicleInfoContent(IEnumerable<string> lines, string statusReadyId,
        string officeContactId, bool hideVin, bool emptyOutVin, bool includeCommandHistory)
    {
        string vin = emptyOutVin ? string.Empty : VIN ?? string.Empty;
        if (hideVin && vin.Length > 6)
            vin = new string('*', vin.Length - 6) + vin[^6..];

        List<string> html = [];
        foreach (string line in lines)
        {
            if (line.Contains("{VehicleInfo}"))
            {
                html.AddRange(from row in vehicleInfo(vin, includeCommandHistory)
                              select $"<tr><td>{WebUtility.HtmlEncode(row.Name)}</td><td>{WebUtility.HtmlEncode(row.Value)}</td></tr>");
            }
            else if (line.Contains($"id=\"{statusReadyId}\""))
                html.Add(Regex.Replace(line, ">[^<]*<", $">{WebUtility.HtmlEncode(MonitorStates ?? LampStatus ?? string.Empty)}<"));
            else if (!(line.Contains($"id=\"{officeContactId}\"") && line.Contains('{')))
                html.Add(line);
        }
        return string.Join('\n', html);
    }

    private IEnumerable<(string Name, string? Value)> vehicleInfo(string vin, bool includeCommandHistory)
    {
        yield return ("VIN", vin);
        yield return ("Scan tool", ScanToolDetected);
        yield return ("Interface", VehicleInterfaceDevice);
        yield return ("Protocol", ProtocolName);
        yield return ("Malfunction indicator", LampStatus);
        yield return ("Monitors", MonitorStates);
        yield return ("Stored codes", string.Join(", ", RetrievedDTCs));
        yield return ("Pending codes", string.Join(", ", PendingDTCs));
        yield return ("Permanent codes", string.Join(", ", PermanentDTCs));
        yield return ("Calibration IDs", StringCalibrationIds);
        yield return ("CVNs", StringCalibrationVerificationNumbers);
        foreach (FreezeFrame frame in FreezeFrames)
            yield return ("Freeze frame", frame.ToString());
        foreach (TestResult result in Mode6Results)
            yield return ($"Mode 6 {result.Component} {result.TestId}", $"{result.Value} {result.Units} ({result.Min} - {result.Max}) {(result.Passed ? "Passed" : "Failed")}");
        if (includeCommandHistory)
            yield return ("Commands", CommandHistory);
    }

    /// <summary>
    /// Shows the Mode 6 results in the unit system of the temperature units given.
    /// </summary>
    public void ConvertTemperatures(TemperatureUnits units)
    {
        foreach (TestResult result in Mode6Results)
            result.UnitSystem = units == TemperatureUnits.Fahrenheit ? UnitSystem.English : UnitSystem.Metric;
    }

    /// <summary>
    /// The formatted report's text as a PDF, a line of text each line, on as many A4 pages as it takes.
    /// </summary>
    public byte[] ToPdf()
    {
        string text = WebUtility.HtmlDecode(Regex.Replace(Regex.Replace(FormattedHtmlContent,
            "<(style|script)[^>]*>.*?</\\1>", string.Empty, RegexOptions.Singleline), "<[^>]+>", " "));
        return PdfText.FromLines(text.Split('\n').Select(l => l.Trim()).Where(l => l.Length > 0));
    }
}
