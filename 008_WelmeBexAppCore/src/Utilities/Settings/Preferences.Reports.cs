using WelmeBex.OBD2;
using WelmeBex.Utilities.OBD2;
using WelmeBex.Utilities.Serialization;

namespace WelmeBex.Utilities.Settings;

/// <summary>
/// The diagnostic report's settings, the report last stored, and the freeze frames and Mode 6
/// results read for it.
/// </summary>
public partial class Preferences
{
    /// <summary>
    /// The scan tool that freeze frames and Mode 6 results are read through.
    /// </summary>
    public ScanTool? ScanTool { get; set; }

    public DiagnosticReport? StoredDiagnosticReport
    {
        get => SerializerFactory.Create(SerializerKind.Json).TryFromSerializedValue(Get(nameof(StoredDiagnosticReport), ""), out DiagnosticReport? report) ? report : null;
        set => Set(nameof(StoredDiagnosticReport), value == null ? "" : SerializerFactory.Create(SerializerKind.Json).ToSerializedValue(value));
    }

    /// <summary>
    /// Show the VIN on a printed report; on by default.
    /// </summary>
    public bool ShowVin
    {
        get => Get(nameof(ShowVin), true);
        set => Set(nameof(ShowVin), value);
    }

    public bool StripUserDataFromReports
    {
        get => Get(nameof(StripUserDataFromReports), false);
        set => Set(nameof(StripUserDataFromReports), value);
    }

    /// <summary>
    /// Read a report without being asked to show, store or update it; off by default.
    /// </summary>
    public bool JustLooking
    {
        get => Get(nameof(JustLooking), false);
        set => Set(nameof(JustLooking), value);
    }

    public bool ShowAllDiagnosticReportImages
    {
        get => Get(nameof(ShowAllDiagnosticReportImages), false);
        set => Set(nameof(ShowAllDiagnosticReportImages), value);
    }

    public bool ShowFreezeFrameDataOnDiagnosticReport
    {
        get => Get(nameof(ShowFreezeFrameDataOnDiagnosticReport), true);
        set => Set(nameof(ShowFreezeFrameDataOnDiagnosticReport), value);
    }

    public bool ShowMode6DataOnDiagnosticReport
    {
        get => Get(nameof(ShowMode6DataOnDiagnosticReport), true);
        set => Set(nameof(ShowMode6DataOnDiagnosticReport), value);
    }

    /// <summary>
    /// Show a shared report's temperatures in the temperature units chosen; off by default.
    /// </summary>
    public bool ConvertTemperatureUnits
    {
        get => Get(nameof(ConvertTemperatureUnits), false);
        set => Set(nameof(ConvertTemperatureUnits), value);
    }

    public bool AnimatePresentations
    {
        get => Get(nameof(AnimatePresentations), true);
        set => Set(nameof(AnimatePresentations), value);
    }

    public bool WaitCursor
    {
        get => Get(nameof(WaitCursor), true);
        set => Set(nameof(WaitCursor), value);
    }

    /// <summary>
    /// The file, and the view showing it, handed from a report to the view that prints it.
    /// </summary>
    public string LocalExchangeFileName
    {
        get => Get(nameof(LocalExchangeFileName), "");
        set => Set(nameof(LocalExchangeFileName), value);
    }

    public string LocalExchangeView
    {
        get => Get(nameof(LocalExchangeView), "");
        set => Set(nameof(LocalExchangeView), value);
    }

    /// <summary>
    /// Whether the trouble codes may be cleared through the adapter; on by default.
    /// </summary>
    public bool AdapterSupportsClearCodes
    {
        get => Get(nameof(AdapterSupportsClearCodes), true);
        set => Set(nameof(AdapterSupportsClearCodes), value);
    }

    /// <summary>
    /// The freeze frames and Mode 6 results last read.
    /// </summary>
    public List<FreezeFrame> FreezeFrames { get; private set; } = [];

    public Service06Results? Mode6Results { get; private set; }

    /// <summary>
    /// True while a connected scan tool can answer diagnostic commands.
    /// </summary>
    public bool IsAnyAvailableDiagnosticCommandDetected() => ScanTool?.IsConnected == true;

    public async Task PerformFreezeFrameReadAsync() =>
        FreezeFrames = [.. (await Task.Run(ScanTool!.FreezeFrame.ReadFreezeFrames)).Frames];

    public async Task PerformMode6ReadAsync() =>
        Mode6Results = await Task.Run(ScanTool!.Service06.ReadTestResults);
}
