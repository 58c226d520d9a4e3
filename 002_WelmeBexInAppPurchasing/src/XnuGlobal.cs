namespace WelmeBex.InAppPurchasing;

/// <summary>
/// The application's lifecycle as the purchase service sees it; the app raises the events.
/// </summary>
public static class XnuGlobal
{
    public static event EventHandler ApplicationActivated;
    public static event EventHandler ApplicationDidBecomeActive;
    public static event EventHandler ApplicationEnteringForeground;

    public static void OnApplicationActivated(object sender)
    {
        ApplicationStateMonitor.ApplicationIsActive = true;
        ApplicationActivated?.Invoke(sender, EventArgs.Empty);
        ApplicationDidBecomeActive?.Invoke(sender, EventArgs.Empty);
    }

    public static void OnApplicationEnteringForeground(object sender) => ApplicationEnteringForeground?.Invoke(sender, EventArgs.Empty);

    /// <summary>
    /// No local notifications are posted here: downloads finish while the app runs.
    /// </summary>
    internal static Task PostLocalNotificationForDownloadsCompletedWhileAppInBackgroundAsync(Core.Logging.IMessageLogService messageLogService) => Task.CompletedTask;

    /// <summary>
    /// Alerts are shown at once here, so none is pending.
    /// </summary>
    internal static void CancelAllPendingAlerts()
    {
    }
}

/// <summary>
/// Whether the application is in the foreground
/// </summary>
public static class ApplicationStateMonitor
{
    public static bool ApplicationIsActive { get; set; } = true;
}

/// <summary>
/// Shows alerts through the dialog service that the app sets.
/// </summary>
public static class Alert
{
    public static IInAppPurchaseDialogService DialogService { get; set; }

    internal static void ShowAlert(string message) => DialogService?.DisplayOKDisconnectAlert(string.Empty, message);
}
