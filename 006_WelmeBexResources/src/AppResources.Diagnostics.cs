/*
 * Holds the diagnostics screens' texts as static properties of the partial AppResources class.
 * Each returns a fixed English literal, so reading one never fails and always yields the same
 * text.
 */
namespace WelmeBex.Resources;

/// <summary>
/// The app's texts for the screens that read the vehicle's diagnostics.
/// </summary>
public static partial class AppResources
{
    /// <summary>
    /// Uses three full stops rather than one ellipsis character, as does
    /// ClearingTroubleCodesOfModuleFormat.
    /// </summary>
    public static string PleaseWaitEllipsis => "Please wait...";

    public static string AccessoryModeSelectionDialogTitle => "Engine Off";

    public static string EngineOffMustBeInAccessoryModeMessage => "The engine is off. Turn the ignition to the accessory (key on) position, then refresh again.";

    public static string ReconnectingToScanTool => "Reconnecting to the scan tool";

    public static string AllMinMaxAverageValuesWillBeReset => "All minimum, average and maximum values will be reset.";

    public static string MinAverageAndMaxValuesReset => "Minimum, average and maximum values reset.";

    public static string WouldYouLikeToDeleteThisPIDValue => "Would you like to delete this PID value?";

    public static string TitleFreezeFrame => "Freeze Frame";

    public static string InfoNoFreezeFrames => "No freeze frames were stored.";

    public static string TroubleCodes => "Trouble Codes";

    public static string TroubleCodesCleared => "Trouble codes cleared.";

    public static string Dashes => "--";

    public static string ConnectTroubleCodeReader => "Connect the scan tool to read the trouble codes.";

    public static string Opening => "Opening";

    public static string ChooseModulesToClear => "Also clear the codes of these modules";

    /// <summary>
    /// Its one placeholder {0} comes before the ellipsis; for example, "ABS" gives "Clearing the
    /// trouble codes of ABS...".
    /// </summary>
    public static string ClearingTroubleCodesOfModuleFormat => "Clearing the trouble codes of {0}...";

    public static string CaptionClearFreezeFrames => "Clear Freeze Frames";

    public static string PromptClearFreezeFrames => "The freeze frames of the stored diagnostic report will be cleared.";

    public static string MessageWarningResponsibility => "Warning: you are responsible for the data you clear.";

    public static string InfoFreezeFrameDataCleared => "The freeze frame data was cleared.";

    public static string EngineRunningTitle => "Engine Running";

    /// <summary>
    /// A question rather than a statement, so it suits a yes/no dialog rather than a plain message.
    /// </summary>
    public static string EngineRunningReadTestResultsMessage => "The engine is running, so the monitors may still be completing their tests. Read the test results anyway?";

    /// <summary>
    /// Ends in a colon and reads as a label, so text set after it completes the line, whereas
    /// MonitorIDsNotTracked stands alone.
    /// </summary>
    public static string MonitorIDsOBDMID => "Monitor IDs (OBDMID):";

    public static string MonitorIDsNotTracked => "No monitor IDs are tracked.";
}
