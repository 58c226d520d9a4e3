namespace WelmeBex.Resources;

/// <summary>
/// The app's texts for the screens that read the vehicle's diagnostics.
/// </summary>
public static partial class AppResources
{
    public static string PleaseWaitEllipsis => "Please wait...";

    public static string AccessoryModeSelectionDialogTitle => "Engine Off";

    public static string EngineOffMustBeInAccessoryModeMessage => "The engine is off. Turn the ignition to the accessory (key on) position, then refresh again.";

    public static string ReconnectingToScanTool => "Reconnecting to the scan tool";

    public static string AllMinMaxAverageValuesWillBeReset => "All minimum, average and maximum values will be reset.";

    public static string MinAverageAndMaxValuesReset => "Minimum, average and maximum values reset.";

    public static string WouldYouLikeToDeleteThisPIDValue => "Would you like to delete this PID value?";

    public static string TitleFreezeFrame => "Freeze Frame";

    public static string InfoNoFreezeFrames => "No freeze frames were stored.";

    public static string EngineRunningTitle => "Engine Running";

    public static string EngineRunningReadTestResultsMessage => "The engine is running, so the monitors may still be completing their tests. Read the test results anyway?";

    public static string MonitorIDsOBDMID => "Monitor IDs (OBDMID):";

    public static string MonitorIDsNotTracked => "No monitor IDs are tracked.";
}
