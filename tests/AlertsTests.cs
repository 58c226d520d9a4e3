/*
 * Tests alerts from end to end. A PID alert is added and enabled through the configuration and
 * alerts view models, and an AlertMonitor raises it as the PIDMonitor reads over a DemoMode
 * connection. The alert is saved under a temporary UserDataPath and read back by a second monitor
 * built on the same path. Collaborators are Answers doubles: a Results entry keyed by a member
 * name ("get_" plus the name for a getter) sets what that member answers, and Calls records each
 * call with its name and arguments for the test to inspect. The last test raises the monitor's
 * events by hand through the handlers it subscribed.
 */
using CommunityToolkit.Mvvm.Messaging;
using WelmeBex.AppCore.Alerts;
using WelmeBex.AppCore.Primitives;
using WelmeBex.AppCore.Services;
using WelmeBex.Core.Logging;
using WelmeBex.Mvvm.ViewModels.Settings.Alerts;
using WelmeBex.OBD2;
using WelmeBex.OBD2.Communications;
using WelmeBex.OBD2.Parameters;
using WelmeBex.OBD2.Parameters.Responses;
using WelmeBex.Utilities;
using WelmeBex.Utilities.Services;
using Preferences = WelmeBex.Utilities.Settings.Preferences;
using Xunit;

namespace WelmeBex.Tests;

/// <summary>
/// Alerts configured on a PID through the alert screens' view models, and raised by the alert
/// monitor as the emulated adapter's values arrive.
/// </summary>
public class AlertsTests
{
    [Fact]
    public async Task AnAlertOnAPidIsRaisedWhenTheEmulatedAdaptersValueCrossesIt()
    {
        // Done before the new Preferences below is handed to the PIDMonitor's initialization.
        ServicesTests.PlatformPreferences.Install();
        var scanTool = new ScanTool();
        await scanTool.Connection.ConnectAsync(InterfaceCommunicationType.DemoMode, null);
        var pidMonitor = new PIDMonitor(scanTool, new PIDMonitorInitialization(new Preferences()), scanTool.UnitSystemProvider);
        // Each run writes the alert configuration into a fresh temporary folder answered as
        // UserDataPath, so a run does not read an earlier run's file. The restarted monitor below
        // gets the same filePaths and so the same folder.
        string folder = Directory.CreateTempSubdirectory().FullName;
        var filePaths = Answers.Of<IFilePathService>();
        Answers.For(filePaths).Results["get_" + nameof(IFilePathService.UserDataPath)] = folder;
        var notifier = Answers.Of<IAlertNotifier>();
        var alertMonitor = new AlertMonitor(pidMonitor, scanTool, Answers.Of<IVehicleManagementService>(), notifier, filePaths, Answers.Of<IMessageLogService>(), new WeakReferenceMessenger());

        var dialogs = Answers.Of<IDialogService>();
        var selection = Answers.Of<ILoggableItemSelectionResult>();
        Answers.For(selection).Results["get_" + nameof(ILoggableItemSelectionResult.ShouldApplyChanges)] = true;
        Answers.For(selection).Results["get_" + nameof(ILoggableItemSelectionResult.SelectedItem)] = new LoggableItem(PID.SAE.EngineCoolantTemp);
        // AddCommand asks DisplayLoggableItemSelector for the PID. The selection answers
        // ShouldApplyChanges true with coolant temperature, so one alert is added, which
        // Assert.Single then checks.
        Answers.For(dialogs).Results[nameof(IDialogService.DisplayLoggableItemSelector)] = selection;
        var configuration = new AlertsConfigurationViewModel(alertMonitor, dialogs, scanTool.UnitSystemProvider, Answers.Of<IErrorService>());
        await configuration.AddCommand.ExecuteAsync(null);
        var item = Assert.Single(configuration.PIDAlerts);
        // The threshold is set as text, as typed on the screen. It is read back below as the
        // double -40 and appears in the alert's message as " > -40: ".
        item.Threshold = "-40";
        item.IsEnabled = true;

        var navigation = Answers.Of<INavigationService>();
        // Settings answers a settings navigation double for the alerts view model to navigate
        // with.
        Answers.For(navigation).Results["get_" + nameof(INavigationService.Settings)] = Answers.Of<ISettingsNavigation>();
        var alerts = new AlertsViewModel(alertMonitor, navigation, dialogs, Answers.Of<IPermissionService>(), Answers.Of<IErrorService>());
        alerts.ActiveActionSettings.DisplayNotification = true;
        await alerts.ConfigureAlertsCommand.ExecuteAsync(null);
        await alerts.OnPageAppearingAsync();
        // The count text reflects the one alert added through the configuration view model, which
        // shares the same alertMonitor.
        Assert.Equal("1", alerts.NumberOfAlertsText);

        // The alert is dispatched as the coolant temperature read crosses it, and notified as the
        // dispatch runs, which a loaded machine may delay.
        pidMonitor.Start();
        // Polls the notifier's recorded calls for up to one minute instead of waiting a fixed
        // time, and fails only if no notification arrives in that time.
        Assert.True(SpinWait.SpinUntil(() => Answers.For(notifier).Calls.Count > 0, TimeSpan.FromMinutes(1)));
        // Stopping before the checks keeps later readings from adding calls while they run.
        await pidMonitor.StopAsync();

        // Assert.Single requires that the crossing was notified once. args[0] is the alert's state
        // and args[1] the action settings in effect.
        var (_, args) = Assert.Single(Answers.For(notifier).Calls);
        var state = (AlertState)args[0]!;
        Assert.True(state.IsActive);
        Assert.StartsWith(item.PidName + " > -40: ", state.AlertMessage);
        Assert.True(((AlertActionSettings)args[1]!).DisplayNotification);

        // The configuration is kept: a monitor started anew reads the alert back, as it is made.
        var restarted = new AlertMonitor(pidMonitor, scanTool, Answers.Of<IVehicleManagementService>(), notifier, filePaths, Answers.Of<IMessageLogService>(), new WeakReferenceMessenger());
        // No load is called on this monitor, so the test polls until the configuration read at
        // construction has filled PIDAlerts.
        Assert.True(SpinWait.SpinUntil(() => restarted.Configuration.PIDAlerts.Count > 0, TimeSpan.FromMinutes(1)));
        var alert = Assert.Single(restarted.Configuration.PIDAlerts);
        // One tuple checks the PID, the threshold parsed from "-40", the enabled flag and the
        // active action setting together.
        Assert.Equal((PID.SAE.EngineCoolantTemp, -40d, true, true), (alert.LoggableItem.PID, alert.Threshold, alert.IsEnabled, restarted.Configuration.ActiveActionSettings.DisplayNotification));

        // An action chosen on the alerts screen alone is kept as the screen is left.
        alerts.InactiveActionSettings.Vibrate = true;
        // Leaving the page saves the configuration; reloading the restarted monitor from the same
        // folder then shows the Vibrate choice.
        await alerts.OnPageDisappearingAsync();
        await restarted.LoadConfigurationAsync();
        Assert.True(restarted.Configuration.InactiveActionSettings.Vibrate);
    }

    /// <summary>
    /// An alert's name (its item's title) is saved and read back as written, accents included.
    /// </summary>
    [Fact]
    public async Task AnAlertsNameWithAccentsIsKept()
    {
        var filePaths = Answers.Of<IFilePathService>();
        Answers.For(filePaths).Results["get_" + nameof(IFilePathService.UserDataPath)] = Directory.CreateTempSubdirectory().FullName;
        // Every monitor made here shares filePaths and so one folder. Its PID monitor is a bare
        // double, since no readings are needed.
        AlertMonitor NewMonitor() => new(Answers.Of<IPIDMonitor>(), new ScanTool(), Answers.Of<IVehicleManagementService>(), Answers.Of<IAlertNotifier>(), filePaths, Answers.Of<IMessageLogService>(), new WeakReferenceMessenger());
        var monitor = NewMonitor();
        // Name is never set; the assertion below reads it back equal to the item's Title.
        monitor.Configuration.Add(new PIDAlert { LoggableItem = new LoggableItem(PID.SAE.EngineCoolantTemp) { Title = "Température du liquide" } });
        await monitor.SaveConfigurationAsync();

        var restarted = NewMonitor();
        // LoadConfigurationAsync answers true when it has read the saved file.
        Assert.True(await restarted.LoadConfigurationAsync());
        Assert.Equal("Température du liquide", Assert.Single(restarted.Configuration.PIDAlerts).Name);
    }

    /// <summary>
    /// An equal or not-equal alert compares the reading as it is: a voltage two tenths off its
    /// threshold is not equal to it. A notifier that fails, as a dialog with no page to show on
    /// does, is logged, not thrown.
    /// </summary>
    [Fact]
    public void AnAlertComparesTheReadingAsItIsAndANotifierThatFailsIsLogged()
    {
        var filePaths = Answers.Of<IFilePathService>();
        Answers.For(filePaths).Results["get_" + nameof(IFilePathService.UserDataPath)] = Directory.CreateTempSubdirectory().FullName;
        var pidMonitor = Answers.Of<IPIDMonitor>();
        // A valid session, reported once SessionStateChanged is raised below, lets the monitor
        // evaluate the response.
        Answers.For(pidMonitor).Results["get_" + nameof(IPIDMonitor.IsSessionValid)] = true;
        var notifier = Answers.Of<IAlertNotifier>();
        // Every notify call answers a task already faulted with InvalidOperationException.
        Answers.For(notifier).Results[nameof(IAlertNotifier.NotifyAlertChangedAsync)] = Task.FromException(new InvalidOperationException("No page"));
        var log = Answers.Of<IMessageLogService>();
        var monitor = new AlertMonitor(pidMonitor, new ScanTool(), Answers.Of<IVehicleManagementService>(), notifier, filePaths, log, new WeakReferenceMessenger());
        // Both alerts watch ControlModuleVoltage at threshold 14 and differ only in their
        // comparison.
        PIDAlert alert(AlertThresholdComparison comparison) => new() { LoggableItem = new LoggableItem(PID.SAE.ControlModuleVoltage), Threshold = 14, ThresholdComparison = comparison, IsEnabled = true };
        PIDAlert equal = alert(AlertThresholdComparison.EqualTo), notEqual = alert(AlertThresholdComparison.NotEqualTo);
        monitor.Configuration.Add(equal);
        monitor.Configuration.Add(notEqual);
        // Finds the delegate the monitor subscribed. The double records each event subscription as
        // a call named "add_" plus the event name, with the handler as its first argument; Single
        // requires one subscription per event.
        object handler(string name) => Answers.For(pidMonitor).Calls.Single(c => c.Name == "add_" + name).Args[0]!;
        ((EventHandler)handler(nameof(IPIDMonitor.SessionStateChanged)))(pidMonitor, EventArgs.Empty);

        ((EventHandler<PIDResponseEventArgs>)handler(nameof(IPIDMonitor.NewPIDResponseArrived)))(pidMonitor, new PIDResponseEventArgs(new PIDResponse(PID.SAE.ControlModuleVoltage, DateTime.Now, 13.8)));

        // 13.8 is 0.2 below 14 and is compared as it is, so EqualTo stays inactive and NotEqualTo
        // becomes active.
        Assert.Equal((false, true), (equal.IsActive, notEqual.IsActive));
        // The faulted notification ends as an Error entry in the log double, and the handler call
        // above returns without an exception.
        Assert.Contains(Answers.For(log).Calls, c => c.Name == nameof(IMessageLogService.Error));
    }
}
