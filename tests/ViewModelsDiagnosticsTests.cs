/*
 * Tests the diagnostics and live-data view models by driving them as their pages do: appear,
 * refresh or run a command, then disappear. Most tests connect a ScanTool to the built-in demo
 * adapter, and one starts a local adapter emulator reached over Wi-Fi. Dialogs, navigation and
 * platform services are recording proxies from Answers, whose logged calls and scripted results
 * carry each check, and InlineMainThread runs main-thread work inline under one shared lock.
 * Shared factories build the trouble codes and PID Values view models, script the loggable item
 * selector's answer, and give each PID Values view model its own configuration file.
 */
using System.Reflection;
using Microsoft.Maui.Accessibility;
using Microsoft.Maui.ApplicationModel.Communication;
using WelmeBex.AppCore.Primitives;
using WelmeBex.AppCore.Services;
using WelmeBex.Mvvm.Core.Primitives;
using WelmeBex.Mvvm.ViewModels.Diagnostics;
using WelmeBex.Mvvm.ViewModels.Monitors;
using WelmeBex.OBD2;
using WelmeBex.OBD2.Communications;
using WelmeBex.OBD2.Communications.Drivers.WiFi;
using WelmeBex.OBD2.Parameters;
using WelmeBex.OBD2.TroubleCodes;
using WelmeBex.Utilities;
using WelmeBex.Utilities.Core;
using WelmeBex.Utilities.OBD2;
using Preferences = WelmeBex.Utilities.Settings.Preferences;
using Xunit;

namespace WelmeBex.Tests;

/// <summary>
/// The diagnostics and monitor screens' view models, refreshed as their pages appear, over the
/// app's emulated adapter.
/// </summary>
public class ViewModelsDiagnosticsTests
{
    /// <summary>
    /// A fresh scan tool connected to the demo adapter; the connect is awaited, so the emulated
    /// vehicle answers by the time the caller uses it.
    /// </summary>
    private static async Task<ScanTool> ConnectAsync()
    {
        var scanTool = new ScanTool();
        await scanTool.Connection.ConnectAsync(InterfaceCommunicationType.DemoMode, null);
        return scanTool;
    }

    [Fact]
    public async Task ConnectingWhileAPageIsShownRefreshesItsViewModel()
    {
        var scanTool = new ScanTool();
        var viewModel = new VehicleInformationViewModel(scanTool, Answers.Of<IDialogService>(), Answers.Of<IErrorService>(), new InlineMainThread(), new Preferences());
        // Appearing with no connection must leave the view model disconnected and its refresh
        // disabled.
        await viewModel.OnPageAppearingAsync();
        Assert.False(viewModel.IsConnected);
        Assert.False(viewModel.RefreshCommand.CanExecute(null));

        // Connecting starts the refresh by itself; its ExecutionTask is that run, awaited so the
        // items are read before the checks.
        await scanTool.Connection.ConnectAsync(InterfaceCommunicationType.DemoMode, null);
        await viewModel.RefreshCommand.ExecutionTask!;

        Assert.True(viewModel.IsConnected);
        // The first row of the first group is the VIN.
        Assert.Equal("VIN", viewModel.Items[0][0].Name);
    }

    /// <summary>
    /// The page goes as the connection comes up, so its refresh waits for the page's return; the
    /// refreshes run then leave the page showing progress on a later refresh.
    /// </summary>
    [Fact]
    public async Task RefreshLeftPendingWhileThePageWasAwayLeavesLaterRefreshesShowingProgress()
    {
        var scanTool = new ScanTool();
        var viewModel = new VehicleInformationViewModel(scanTool, Answers.Of<IDialogService>(), Answers.Of<IErrorService>(), new InlineMainThread(), new Preferences());
        await viewModel.OnPageAppearingAsync();
        var progress = new List<bool>();
        // Leaves the page as soon as the connection comes up, so the refresh the connection
        // triggers is left pending. The leave is not awaited, and the handler also records every
        // IsInProgress change.
        viewModel.PropertyChanged += (_, e) =>
        {
            if (e.PropertyName == nameof(viewModel.IsConnected) && viewModel.IsConnected)
                viewModel.OnPageDisappearingAsync();
            else if (e.PropertyName == nameof(viewModel.IsInProgress))
                progress.Add(viewModel.IsInProgress);
        };
        // The handler makes the page leave during this connect.
        await scanTool.Connection.ConnectAsync(InterfaceCommunicationType.DemoMode, null);
        // Returning runs the pending refresh, which is awaited through its task.
        await viewModel.OnPageAppearingAsync();
        await viewModel.RefreshCommand.ExecutionTask!;
        // Reconnecting makes the handler leave the page again; leaving and returning once more
        // completes a second cycle.
        scanTool.Connection.Disconnect();
        await scanTool.Connection.ConnectAsync(InterfaceCommunicationType.DemoMode, null);
        await viewModel.OnPageDisappearingAsync();
        await viewModel.OnPageAppearingAsync();
        // Only the progress of the explicit refresh below is counted.
        progress.Clear();

        await viewModel.RefreshCommand.ExecuteAsync(null);

        // The refresh must switch IsInProgress on and then back off, once each.
        Assert.Equal([true, false], progress);
    }

    /// <summary>
    /// The trouble codes screen as the app builds it over the scan tool, with the app's enhanced
    /// diagnostics unless others are given.
    /// </summary>
    internal static TroubleCodesViewModel TroubleCodes(ScanTool scanTool, IDialogService dialogs, INavigationService navigation, IEmail? email = null,
        IScanToolHelperService? connection = null, IEnhancedDiagnosticService? enhancedDiagnostics = null)
    {
        // Installed before the view model is built, as it is given Preferences.
        ServicesTests.PlatformPreferences.Install();
        // Builds the enhanced diagnostics service over the temporary folder when none is passed;
        // the connection helper and email default to proxies whose calls complete with default
        // results.
        return new(scanTool, dialogs, Answers.Of<IErrorService>(), new InlineMainThread(), navigation, Answers.Of<WelmeBex.Utilities.Services.IAnalyticsService>(),
            Answers.Of<IVehicleManagementService>(), enhancedDiagnostics ?? new EnhancedDiagnosticService(scanTool, Answers.Of<WelmeBex.InAppPurchasing.IInAppPurchaseService>(),
            new InAppPurchasingTests.AppFolders(Path.GetTempPath()), Answers.Of<IErrorService>(), dialogs), new InAppPurchasingTests.AppInformation(), new Preferences(),
            Answers.Of<WelmeBex.Utilities.Services.IDirectoryService>(), connection ?? Answers.Of<IScanToolHelperService>(), email ?? Answers.Of<IEmail>());
    }

    private static async Task<TroubleCodesViewModel> TroubleCodesReadAsync(IDialogService dialogs, INavigationService navigation, IEmail? email = null)
    {
        // Connected, appeared and refreshed, so Items hold the codes the emulated vehicle reports.
        var viewModel = TroubleCodes(await ConnectAsync(), dialogs, navigation, email);
        await viewModel.OnPageAppearingAsync();
        await viewModel.RefreshCommand.ExecuteAsync(null);
        return viewModel;
    }

    /// <summary>
    /// The text of a PDF shared through the dialog service.
    /// </summary>
    private static string SharedPdfText(IDialogService dialogs)
    {
        // The last file share is used; its second argument is the PDF's path.
        var share = Answers.For(dialogs).Calls.Last(call => call.Name == nameof(IDialogService.DisplayFileShareDialog));
        using var pdf = UglyToad.PdfPig.PdfDocument.Open((string)share.Args[1]!);
        // The pages' text is joined with newlines, and callers search it with Contains.
        return string.Join("\n", pdf.GetPages().Select(page => page.Text));
    }

    /// <summary>
    /// Clearing asks which enhanced modules to clear too (the emulated vehicle's diagnostics
    /// loaded none), clears, and tells so.
    /// </summary>
    [Fact]
    public async Task TroubleCodesAreReadOpenInDetailAndCleared()
    {
        var scanTool = await ConnectAsync();
        var dialogs = Answers.Of<IDialogService>();
        var navigation = Answers.Of<INavigationService>();
        var troubleCodeNavigation = Answers.Of<ITroubleCodeNavigation>();
        // Selecting a row opens the trouble code page through this navigation proxy.
        Answers.For(navigation).Results["get_" + nameof(INavigationService.TroubleCode)] = troubleCodeNavigation;
        var viewModel = TroubleCodes(scanTool, dialogs, navigation);
        await viewModel.OnPageAppearingAsync();

        await viewModel.RefreshCommand.ExecuteAsync(null);
        var rows = viewModel.Items.SelectMany(group => group).ToList();
        Assert.NotEmpty(rows);
        // Every code is a system letter followed by four hex digits, such as P0300.
        Assert.All(rows, row => Assert.Matches("^[PCBU][0-9A-F]{4}$", row.Name));
        await viewModel.ItemSelectedCommand.ExecuteAsync(rows[0]);
        // The code page receives a model whose code and description match the row chosen.
        var details = (TroubleCodeModel)Answers.For(troubleCodeNavigation).Calls.Single().Args[0]!;
        Assert.Equal((rows[0].Name, rows[0].Details), (details.Code, details.Description));

        await viewModel.ClearCodesCommand.ExecuteAsync(null);
        // Exactly two dialogs, in order: the enhanced module selector, then the confirmation.
        Assert.Equal([nameof(IDialogService.DisplayMultipleOptionSelector), nameof(IDialogService.DisplayOKAlert)], Answers.For(dialogs).Calls.Select(call => call.Name));
        // The selector's options are its second argument, and here there are none.
        Assert.Empty((System.Collections.IEnumerable)Answers.For(dialogs).Calls[0].Args[1]!);
        Assert.Equal("Trouble codes cleared.", Answers.For(dialogs).Calls[1].Args[1]);
        // After clearing, the list holds one group with a single placeholder row.
        Assert.Equal("--", viewModel.Items.Single().Single().Name);
        await viewModel.RefreshCommand.ExecuteAsync(null);
        // A further refresh reads the emulated vehicle again and still finds no codes.
        Assert.Equal("--", viewModel.Items.Single().Single().Name);
    }

    /// <summary>
    /// Clear Codes with no connection connects first, as the Connect button does; when no connection
    /// is made the screen closes and nothing is cleared.
    /// </summary>
    [Fact]
    public async Task ClearingWithNoConnectionConnectsFirstOrClosesTheScreen()
    {
        var dialogs = Answers.Of<IDialogService>();
        var navigation = Answers.Of<INavigationService>();
        var connection = Answers.Of<IScanToolHelperService>();
        // A scan tool never connected, with a connection helper proxy whose connect changes
        // nothing.
        var viewModel = TroubleCodes(new ScanTool(), dialogs, navigation, connection: connection);

        await viewModel.ClearCodesCommand.ExecuteAsync(null);

        // The clear asks the helper to connect once; since the scan tool stays disconnected, the
        // screen pops and no dialog is shown.
        Assert.Equal(nameof(IScanToolHelperService.ConnectAsync), Answers.For(connection).Calls.Single().Name);
        Assert.Equal(nameof(INavigationService.PopAsync), Answers.For(navigation).Calls.Single().Name);
        Assert.Empty(Answers.For(dialogs).Calls);
    }

    [Fact]
    public async Task TroubleCodesAreSharedByEMail()
    {
        var email = Answers.Of<IEmail>();
        var viewModel = await TroubleCodesReadAsync(Answers.Of<IDialogService>(), Answers.Of<INavigationService>(), email);

        await viewModel.ShareCommand.ExecuteAsync(null);

        // The email is the message passed on the proxy's single call.
        var message = (EmailMessage)Answers.For(email).Calls.Single().Args[0]!;
        string[] codes = [.. viewModel.Items.SelectMany(group => group).Select(row => row.Name)];
        // Line endings are normalised, so the check does not depend on the platform's newline.
        Assert.Equal($"Dear WelmeBex,\nPlease review the following DTCs:\n{string.Join("\n", codes)}", message.Body.ReplaceLineEndings("\n"));
    }

    /// <summary>
    /// The menu prints the codes (a PDF to the share sheet) or shows the help; the print window shows
    /// the codes last read and prints them.
    /// </summary>
    [Fact]
    public async Task TroubleCodesMenuAndPrintWindowPrintTheCodes()
    {
        // Gives the platform's screen reader a recording proxy through its non-public static
        // setter, so announcements made by the view model go to the proxy.
        typeof(SemanticScreenReader).GetMethod("SetDefault", BindingFlags.Static | BindingFlags.NonPublic)!.Invoke(null, [Answers.Of<ISemanticScreenReader>()]);
        var dialogs = Answers.Of<IDialogService>();
        var navigation = Answers.Of<INavigationService>();
        var troubleCodeNavigation = Answers.Of<ITroubleCodeNavigation>();
        var help = Answers.Of<IHelpNavigation>();
        Answers.For(navigation).Results["get_" + nameof(INavigationService.TroubleCode)] = troubleCodeNavigation;
        Answers.For(navigation).Results["get_" + nameof(INavigationService.Help)] = help;
        var viewModel = await TroubleCodesReadAsync(dialogs, navigation);
        // The first code read, looked for in every printout.
        string code = viewModel.Items[0][0].Name;

        // The action sheet answers with the chosen entry's text; Print shares a PDF.
        Answers.For(dialogs).Results[nameof(IDialogService.DisplayActionSheetAsync)] = "Print";
        await viewModel.ShowMenuCommand.ExecuteAsync(null);
        Assert.Contains(code, SharedPdfText(dialogs));
        // Choosing help opens the help page and shares nothing, which the Single over share calls
        // confirms.
        Answers.For(dialogs).Results[nameof(IDialogService.DisplayActionSheetAsync)] = "Print for Help";
        await viewModel.ShowMenuCommand.ExecuteAsync(null);
        Assert.Equal(nameof(IHelpNavigation.OpenHelpPageAsync), Answers.For(help).Calls.Single().Name);
        Assert.Single(Answers.For(dialogs).Calls, call => call.Name == nameof(IDialogService.DisplayFileShareDialog));

        // The print window is opened with the group of codes last read, and printing from it
        // shares a second PDF.
        await viewModel.OpenFullScreenForPrintingCommand.ExecuteAsync(null);
        var window = Answers.For(troubleCodeNavigation).Calls.Single();
        Assert.Equal(code, ((TroubleCodeGroup)window.Args[0]!).Codes[0].Code);
        Assert.Equal(2, Answers.For(dialogs).Calls.Count(call => call.Name == nameof(IDialogService.DisplayFileShareDialog)));
        Assert.Contains(code, SharedPdfText(dialogs));
    }

    /// <summary>
    /// The PID Values screen shown, with the PIDs that the selector gives chosen; their one row.
    /// </summary>
    private static async Task<(PIDValuesViewModel, PIDValueRow)> PIDValuesSelectedAsync(ScanTool scanTool, PIDMonitor pidMonitor, ILoggableItemSelectionResult selection)
    {
        var dialogs = Answers.Of<IDialogService>();
        // The selector's answer is fixed before Select PIDs opens it.
        Answers.For(dialogs).Results[nameof(IDialogService.DisplayLoggableItemSelector)] = selection;
        var viewModel = PIDValues(scanTool, pidMonitor, dialogs, PIDValuesFile());
        // The page appears before the selection is made.
        await viewModel.OnPageAppearingAsync();
        await viewModel.selectPidsCommand.ExecuteAsync(null);
        // Assert.Single also returns the row and fails unless the selection gave exactly one.
        return (viewModel, Assert.Single(viewModel.Items));
    }

    private static PIDValuesViewModel PIDValues(ScanTool scanTool, PIDMonitor pidMonitor, IDialogService dialogs, WelmeBex.Utilities.Services.IFilePathService filePaths) =>
        new(scanTool, pidMonitor, Answers.Of<IVehicleManagementService>(), new PIDStatisticsCalculator(pidMonitor), Answers.Of<IErrorService>(), dialogs, filePaths, Answers.Of<IDeviceDisplayService>());

    /// <summary>
    /// The app's files with a PID values configuration file of its own.
    /// </summary>
    private static WelmeBex.Utilities.Services.IFilePathService PIDValuesFile()
    {
        var filePaths = Answers.Of<WelmeBex.Utilities.Services.IFilePathService>();
        // A fresh temporary folder on every call, so two view models share a file only when a test
        // passes them the same one. The file itself is left for the view model to write.
        Answers.For(filePaths).Results["get_" + nameof(WelmeBex.Utilities.Services.IFilePathService.PidValuesConfigurationFilePath)] = Path.Combine(Directory.CreateTempSubdirectory().FullName, "PidValues.xml");
        return filePaths;
    }

    [Fact]
    public async Task LivePIDValuesShowTheirMinimumMeanAndMaximum()
    {
        ServicesTests.PlatformPreferences.Install();
        var scanTool = await ConnectAsync();
        // The monitor reads through the demo connection; its initialisation reads the preferences
        // installed just above.
        var pidMonitor = new PIDMonitor(scanTool, new PIDMonitorInitialization(new Preferences()), scanTool.UnitSystemProvider);
        var selection = Chosen(new LoggableItem(PID.SAE.EngineCoolantTemp));
        var (viewModel, row) = await PIDValuesSelectedAsync(scanTool, pidMonitor, selection);
        // Waits up to 100 tries of 50 ms, until Min and Max both parse and differ, that is, until
        // readings have varied.
        for (int wait = 0; wait < 100 && !(double.TryParse(row.Min, out double min) && double.TryParse(row.Max, out double max) && min < max); wait++)
            await Task.Delay(50);
        // Leaving stops the page's reading before the checks.
        await viewModel.OnPageDisappearingAsync();

        Assert.Equal("EngineCoolantTemp (°C)", row.Name);
        // The bounds are the standard coolant temperature PID's range, -40 to 215 °C, with Min at
        // or below Mean.
        Assert.InRange(double.Parse(row.Min), -40, double.Parse(row.Mean));
        Assert.InRange(double.Parse(row.Max), double.Parse(row.Mean), 215);
        // The latest value lies within the range that the readings set.
        Assert.InRange(double.Parse(row.Value), double.Parse(row.Min), double.Parse(row.Max));
        // The PIDs chosen are the monitor's, which a log records.
        Assert.Equal([PID.SAE.EngineCoolantTemp], pidMonitor.Options.SelectedPids);

        // Left, the page's PIDs are no longer read beside another reader's.
        var frame = new TaskCompletionSource<IEnumerable<PID>>(TaskCreationOptions.RunContinuationsAsynchronously);
        // The first frame completes the task; later frames find it already set, and TrySetResult
        // ignores them.
        pidMonitor.PIDFrameCompleted += (_, e) => frame.TrySetResult(e.Responses.Select(response => (PID)response.PID));
        // Another reader that asks only for vehicle speed; any PID of the page still being read
        // would join its frame.
        await pidMonitor.StartAsync(PollingMode.RealTimeCollection, new PIDsTests.Reader(() => [PID.SAE.VehicleSpeed]));
        // Bounded to ten seconds, so a monitor that never polls fails the test instead of hanging
        // it.
        Assert.Equal([PID.SAE.VehicleSpeed], await frame.Task.WaitAsync(TimeSpan.FromSeconds(10)));
        // Stops the polling started here.
        await pidMonitor.StopEverything();
    }

    /// <summary>
    /// The PIDs chosen on PID Values are kept over a restart: the page shows their rows again, and a
    /// log records them from the start.
    /// </summary>
    [Fact]
    public async Task PIDValuesChosenAreKeptOverARestart()
    {
        ServicesTests.PlatformPreferences.Install();
        var scanTool = await ConnectAsync();
        var filePaths = PIDValuesFile();
        var selection = Chosen(new LoggableItem(PID.SAE.EngineCoolantTemp), new LoggableItem(PID.SAE.VehicleSpeed));
        var pidMonitor = new PIDMonitor(scanTool, new PIDMonitorInitialization(new Preferences()), scanTool.UnitSystemProvider);
        var dialogs = Answers.Of<IDialogService>();
        Answers.For(dialogs).Results[nameof(IDialogService.DisplayLoggableItemSelector)] = selection;
        // The page never appears here: choosing alone must save the PIDs to the file.
        var viewModel = PIDValues(scanTool, pidMonitor, dialogs, filePaths);
        await viewModel.selectPidsCommand.ExecuteAsync(null);

        // A second monitor and view model over the same file stand for the app after a restart.
        var restarted = new PIDMonitor(scanTool, new PIDMonitorInitialization(new Preferences()), scanTool.UnitSystemProvider);
        var again = PIDValues(scanTool, restarted, Answers.Of<IDialogService>(), filePaths);

        // Rows are rebuilt from the file in the order chosen, each named with its unit.
        Assert.Equal(["EngineCoolantTemp (°C)", "VehicleSpeed (km/h)"], again.Items.Select(row => row.Name));
        Assert.Equal(pidMonitor.Options.SelectedPids, again.RequiredPIDs);
        // What the start gives the monitor's chosen PIDs, which a log records.
        Assert.Equal(pidMonitor.Options.SelectedPids, PidValuesConfiguration.LoadItems(filePaths.PidValuesConfigurationFilePath).Select(item => item.PID));
    }

    /// <summary>
    /// A selector's Done with the items given chosen.
    /// </summary>
    private static ILoggableItemSelectionResult Chosen(params LoggableItem[] items)
    {
        // Answers the two properties the view model reads: apply the changes, with these items.
        var selection = Answers.Of<ILoggableItemSelectionResult>();
        Answers.For(selection).Results["get_" + nameof(ILoggableItemSelectionResult.ShouldApplyChanges)] = true;
        Answers.For(selection).Results["get_" + nameof(ILoggableItemSelectionResult.SelectedItems)] = items;
        return selection;
    }

    /// <summary>
    /// PID Values, with a configuration file of its own, over an adapter not connected; its monitor and file.
    /// </summary>
    private static (PIDValuesViewModel, PIDMonitor, string) PIDValuesNotConnected(IDialogService dialogs)
    {
        ServicesTests.PlatformPreferences.Install();
        // Never connected, so selecting and deleting only edit the choice and its file.
        var scanTool = new ScanTool();
        var pidMonitor = new PIDMonitor(scanTool, new PIDMonitorInitialization(new Preferences()), scanTool.UnitSystemProvider);
        var filePaths = PIDValuesFile();
        // The path is returned so tests can read the saved configuration.
        return (PIDValues(scanTool, pidMonitor, dialogs, filePaths), pidMonitor, filePaths.PidValuesConfigurationFilePath);
    }

    /// <summary>
    /// Edit shows a chosen row's Delete (its CanEdit, announced to the page's binding); Edit again hides it.
    /// </summary>
    [Fact]
    public async Task EditShowsAChosenRowsDeleteUntilEditAgain()
    {
        var dialogs = Answers.Of<IDialogService>();
        Answers.For(dialogs).Results[nameof(IDialogService.DisplayLoggableItemSelector)] = Chosen(new LoggableItem(PID.SAE.EngineRPM));
        var (viewModel, _, _) = PIDValuesNotConnected(dialogs);
        await viewModel.selectPidsCommand.ExecuteAsync(null);
        var row = Assert.Single(viewModel.Items);
        var shown = new List<bool>();
        // Records each CanEdit change the row announces.
        row.PropertyChanged += (_, e) => { if (e.PropertyName == nameof(PIDValueRow.CanEdit)) shown.Add(row.CanEdit); };

        // Toggled twice, so edit mode goes on and then off.
        viewModel.ToggleEditCommand.Execute(null);
        viewModel.ToggleEditCommand.Execute(null);

        Assert.Equal([true, false], shown);
    }

    /// <summary>
    /// Select PIDs ticks the items last chosen: after an untick-all and a tick-all, Done with no change keeps both.
    /// </summary>
    [Fact]
    public async Task SelectPIDsTicksTheItemsChosenAfterAnUntickAll()
    {
        var dialogs = Answers.Of<IDialogService>();
        var (viewModel, _, file) = PIDValuesNotConnected(dialogs);
        LoggableItem[] both = [new(PID.SAE.EngineRPM), new(PID.SAE.VehicleSpeed)];
        // Answers the selector in turn: both chosen, none chosen as an untick-all, both again, and
        // at last a function.
        foreach (var selection in new[] { Chosen(both), Chosen(), Chosen(both), null })
        {
            // Last, Done on the selector as Select PIDs ticks it.
            Answers.For(dialogs).Results[nameof(IDialogService.DisplayLoggableItemSelector)] = selection ?? (object)(Func<object?[], object?>)(args => Chosen([.. both.Where((Func<LoggableItem, bool>)args[2]!)]));
            await viewModel.selectPidsCommand.ExecuteAsync(null);
        }

        // Saved in the order chosen.
        Assert.Equal([PID.SAE.EngineRPM, PID.SAE.VehicleSpeed], PidValuesConfiguration.LoadItems(file).Select(item => item.PID));
    }

    /// <summary>
    /// A log started after a row's Delete records the rows still chosen, as after a restart.
    /// </summary>
    [Fact]
    public async Task ARowDeletedOnPIDValuesIsNoLongerLogged()
    {
        var dialogs = Answers.Of<IDialogService>();
        Answers.For(dialogs).Results[nameof(IDialogService.DisplayLoggableItemSelector)] = Chosen(new(PID.SAE.EngineCoolantTemp), new(PID.SAE.VehicleSpeed));
        // Yes to the delete confirmation.
        Answers.For(dialogs).Results[nameof(IDialogService.DisplayYesNoAlert)] = true;
        var (viewModel, pidMonitor, file) = PIDValuesNotConnected(dialogs);
        await viewModel.selectPidsCommand.ExecuteAsync(null);

        // Deletes the first row, the coolant temperature.
        await viewModel.deleteRowCommand.ExecuteAsync(viewModel.Items[0]);

        // The monitor's choice, which a log reads, and the file both drop the deleted row.
        Assert.Equal([PID.SAE.VehicleSpeed], pidMonitor.Options.SelectedPids);
        Assert.Equal(pidMonitor.Options.SelectedPids, PidValuesConfiguration.LoadItems(file).Select(item => item.PID));
    }

    [Fact]
    public async Task AUserPIDIsOfferedOnPIDValuesAndReadByItsOwnRequest()
    {
        ServicesTests.PlatformPreferences.Install();
        string folder = Directory.CreateTempSubdirectory().FullName;
        // User PIDs live in this temporary folder; the finally block uninitialises the manager and
        // deletes the folder, so no later test sees this PID.
        UserPIDManager.Initialize(folder);
        try
        {
            // Engine speed read as a J1979-2 data identifier, which the emulated adapter answers.
            var pid = new AdvancedUserPID("Engine speed DID", string.Empty, "Engine", string.Empty, string.Empty, "22", "F40C", "((A*256)+B)/4",
                "rpm", "rpm", 1, 0, new Bounds(0, 16000), 0, UpdatePriority.Medium, new UniqueId("engine-speed-did"));
            // Its formula turns the two data bytes into rpm: bytes 0x0B and 0xB8 give
            // (11*256+184)/4 = 750. It is registered before the selector below is built, so the
            // selector can list it.
            UserPIDManager.AddUserDefinedPID(pid);
            var scanTool = await ConnectAsync();
            // A real selector over the connected scan tool's PIDs; it is also passed on as the
            // selection result, which it implements.
            var selector = WelmeBex.AppCore.PIDs.LoggableItemSelectorProvider.Create(false, scanTool.PIDs, scanTool.UnitSystemProvider.UnitSystem, _ => false);
            // Ticks the user PID by its name; Single fails if that name is found in no category,
            // or in more than one.
            selector.BindableCategories.OfType<WelmeBex.AppCore.PIDs.LoggableItemCategory>().SelectMany(category => category.DisplayItems).Single(option => option.Name == "Engine speed DID").IsSelected = true;
            selector.ShouldApplyChanges = true;
            var (viewModel, row) = await PIDValuesSelectedAsync(scanTool, new PIDMonitor(scanTool, new PIDMonitorInitialization(new Preferences()), scanTool.UnitSystemProvider), selector);
            // Waits up to five seconds for the row to show a number.
            for (int wait = 0; wait < 100 && !double.TryParse(row.Value, out _); wait++)
                await Task.Delay(50);
            await viewModel.OnPageDisappearingAsync();

            Assert.Equal("Engine speed DID (rpm)", row.Name);
            // The emulated engine speed swings between 175 and 800 rpm.
            Assert.InRange(double.Parse(row.Value), 175, 800);
            // A gauge or alert saved with the user PID finds it again by its id.
            var saved = new System.Xml.XmlDocument();
            // Serialises the item under a LoggableItem root in an in-memory XML document, with the
            // invariant culture.
            using (var writer = saved.CreateNavigator()!.AppendChild())
            {
                writer.WriteStartElement("LoggableItem");
                new LoggableItem(pid).ToXml(writer, System.Globalization.CultureInfo.InvariantCulture);
                writer.WriteEndElement();
            }
            // Same, not just equal: reading the item back resolves to the registered PID instance.
            Assert.Same(pid, LoggableItem.FromXml(saved.DocumentElement!).PID);
        }
        finally
        {
            UserPIDManager.Uninitialize();
            Directory.Delete(folder, true);
        }
    }

    [Fact]
    public async Task FreezeFrameShowsTheValuesStoredWithTheCodeThatStoredIt()
    {
        var scanTool = await ConnectAsync();
        ServicesTests.PlatformPreferences.Install();
        var viewModel = new FreezeFrameViewModel(scanTool, Answers.Of<IDialogService>(), Answers.Of<IErrorService>(), new InlineMainThread(),
            new InAppPurchasingTests.AppInformation(), Answers.Of<IVehicleManagementService>(), new Preferences());

        await viewModel.OnPageAppearingAsync();
        // The refresh that appearing starts, awaited through its task.
        await viewModel.RefreshCommand.ExecutionTask!;

        // The emulated vehicle holds one frame.
        var frame = Assert.Single(viewModel.Items);
        // The first code read directly from the scan tool, generic OBD-II codes included; the
        // frame's name must begin with it.
        string code = scanTool.TroubleCodes.ReadTroubleCodes(new WelmeBex.OBD2.TroubleCodes.ReadCodeOptions { IncludeGenericOBD2 = true }).Codes[0].Code;
        Assert.StartsWith(code, frame.Name);
        // The frame holds the coolant temperature in °C and, as its DTC row, that same code.
        Assert.Contains(frame, row => row.Name == PID.SAE.EngineCoolantTemp.ShortDescription && row.Details.EndsWith("°C"));
        Assert.Contains(frame, row => row.Name == PID.SAE.FreezeFrameDTC.ShortDescription && row.Details == code);
    }

    [Fact]
    public async Task FreezeFrameIsSharedAsAPdf()
    {
        var scanTool = await ConnectAsync();
        ServicesTests.PlatformPreferences.Install();
        var dialogs = Answers.Of<IDialogService>();
        var viewModel = new FreezeFrameViewModel(scanTool, dialogs, Answers.Of<IErrorService>(), new InlineMainThread(),
            new InAppPurchasingTests.AppInformation(), Answers.Of<IVehicleManagementService>(), new Preferences());
        await viewModel.OnPageAppearingAsync();
        await viewModel.RefreshCommand.ExecutionTask!;

        await viewModel.ShareCommand.ExecuteAsync(null);

        string text = SharedPdfText(dialogs);
        // The PDF opens with its title and names the frame.
        Assert.StartsWith("Freeze Frame", text);
        Assert.Contains(viewModel.Items[0].Name, text);
        // The standard font has no degree sign.
        Assert.Contains($"{PID.SAE.EngineCoolantTemp.ShortDescription}  {viewModel.Items[0].Single(row => row.Name == PID.SAE.EngineCoolantTemp.ShortDescription).Details.Replace("°", "deg")}", text);
    }

    /// <summary>
    /// The stored report's freeze frames are cleared only once the user agrees to the warning.
    /// </summary>
    [Fact]
    public async Task StoredFreezeFramesAreClearedAfterTheWarning()
    {
        ServicesTests.PlatformPreferences.Install();
        var information = Answers.Of<WelmeBex.Utilities.Services.IAppInformationService>();
        // A scan tool not connected, and preferences holding an empty stored report, so only the
        // stored frames are at stake.
        var viewModel = new FreezeFrameViewModel(new ScanTool(), Answers.Of<IDialogService>(), Answers.Of<IErrorService>(), new InlineMainThread(),
            information, Answers.Of<IVehicleManagementService>(), new Preferences { StoredDiagnosticReport = new WelmeBex.Utilities.OBD2.DiagnosticReport() });

        // The first prompt gets the default answer, false, so nothing is cleared or reported.
        await viewModel.ClearFreezeFramesCommand.ExecuteAsync(null);
        Answers.For(information).Results[nameof(WelmeBex.Utilities.Services.IAppInformationService.PromptYesNoAsync)] = true;
        await viewModel.ClearFreezeFramesCommand.ExecuteAsync(null);

        var calls = Answers.For(information).Calls;
        // Arguments 0 and 2 of the first prompt are its title and its message.
        Assert.Equal(["Clear Freeze Frames", "Warning: you are responsible for the data you clear."], calls[0].Args.Where((_, i) => i is 0 or 2));
        Assert.Equal([nameof(WelmeBex.Utilities.Services.IAppInformationService.PromptYesNoAsync), nameof(WelmeBex.Utilities.Services.IAppInformationService.PromptYesNoAsync),
            nameof(WelmeBex.Utilities.Services.IAppInformationService.DisplayInformationAsync)], calls.Select(call => call.Name));
        // The last call reports the clear.
        Assert.Equal("The freeze frame data was cleared.", calls[2].Args[0]);
    }

    /// <summary>
    /// The emulated engine runs: the results are read once the user agrees to the warning, under
    /// the list of the monitor IDs tracked, a group for each monitor ID with tests.
    /// </summary>
    [Fact]
    public async Task Mode06WarnsWhileTheEngineRunsAndListsTheMonitorIDsAndTheirTests()
    {
        var scanTool = await ConnectAsync();
        ServicesTests.PlatformPreferences.Install();
        var dialogs = Answers.Of<IDialogService>();
        var viewModel = new OnBoardMonitoringViewModel(scanTool, dialogs, Answers.Of<IErrorService>(), new InlineMainThread(), new Preferences());

        // Appearing starts the refresh, which first asks whether to go on while the engine runs;
        // the unscripted answer, false, leaves the list empty.
        await viewModel.OnPageAppearingAsync();
        await viewModel.RefreshCommand.ExecutionTask!;
        Assert.Equal(nameof(IDialogService.DisplayYesNoAlert), Answers.For(dialogs).Calls.Single().Name);
        Assert.Empty(viewModel.Items);

        Answers.For(dialogs).Results[nameof(IDialogService.DisplayYesNoAlert)] = true;
        await viewModel.RefreshCommand.ExecuteAsync(null);

        // Monitor IDs written as two hex digits after a dollar sign, so ID 1 becomes $01.
        var monitorIds = scanTool.Service06.ReadTestResults().Data.Keys.Select(id => $"${id:X2}");
        Assert.Equal($"\nMonitor IDs (OBDMID): {string.Join(", ", monitorIds)}\n", viewModel.Text.ReplaceLineEndings("\n"));
        // Each group is named by its ID without the dollar sign, in the same order.
        Assert.Equal(viewModel.Items.Select(group => group.Name), monitorIds.Select(id => id[1..]));
        var rows = viewModel.Items.SelectMany(group => group).ToList();
        // Every test shows a verdict of Passed or Failed.
        Assert.All(rows, row => Assert.Contains(row.Status, new[] { "Passed", "Failed" }));
        Assert.Contains(rows, row => Enum.IsDefined(Enum.Parse<TID>(row.Name)) && row.Details.Contains(" (") && row.Details.EndsWith(")"));
    }

    /// <summary>
    /// Service 05 answers on the K-line only: the Elm327 stand-in on ISO 9141-2 gives the tests of
    /// bank 1 sensors 1 and 3.
    /// </summary>
    [Fact]
    public async Task OxygenSensorTestsAreShownPerSensorWithTheirLimitsAndVerdict()
    {
        // Starts a local adapter emulator on the ISO 9141-2 bus with two oxygen sensor tests set
        // up; the using declaration stops it when the test ends.
        using var adapter = ConnectionTests.Elm327StandIn.Start("--bus", "iso9141", "--o2-tests", "1/1=150/120/180,3/2=100/40/90");
        var scanTool = new ScanTool();
        // Connected over Wi-Fi to the emulator's loopback port.
        await scanTool.Connection.ConnectAsync(InterfaceCommunicationType.Wifi, new WifiSettings { Host = "127.0.0.1", Port = adapter.Port });
        var viewModel = new OxygenSensorsViewModel(scanTool, Answers.Of<IDialogService>(), Answers.Of<IErrorService>(), new InlineMainThread());

        await viewModel.OnPageAppearingAsync();
        await viewModel.RefreshCommand.ExecutionTask!;

        Assert.Equal(["Bank 1 Sensor 1", "Bank 1 Sensor 3"], viewModel.Items.Select(group => group.Name));
        // The figures are the given numbers times 0.005 V: 150 within 120 to 180 gives 0.75 V
        // within 0.6 to 0.9 V, so the test passes.
        Assert.Equal(("0.75 V (0.6 - 0.9)", "Passed"), (viewModel.Items[0].Single().Details, viewModel.Items[0].Single().Status));
        // 100 gives 0.5 V, above the 0.45 V upper limit from 90, so the test fails.
        Assert.Equal(("0.5 V (0.2 - 0.45)", "Failed"), (viewModel.Items[1].Single().Details, viewModel.Items[1].Single().Status));
        Assert.False(viewModel.NoOxygenSensorsMonitored);
    }

    [Fact]
    public async Task ReadinessShowsEachMonitorsStatusAndTheStandardsVerdict()
    {
        var scanTool = await ConnectAsync();
        ServicesTests.PlatformPreferences.Install();
        var viewModel = new IMReadinessViewModel(scanTool, Answers.Of<IDialogService>(), Answers.Of<IErrorService>(), new InlineMainThread(), new Preferences());

        await viewModel.OnPageAppearingAsync();
        await viewModel.RefreshCommand.ExecutionTask!;

        // The emulated vehicle answers from a single ECU.
        var ecu = Assert.Single(viewModel.Items);
        // Row 0 holds the overall verdict and row 1 the MIL.
        Assert.Equal("MIL", ecu[1].Name);
        Assert.Contains(ecu, row => row.Name == "Misfire" && row.Details == "Complete");
        Assert.StartsWith("Ready", ecu[0].Details);
    }

    [Fact]
    public void DiagnosticReportRowsShowEachItemsCountStandardAndState()
    {
        var report = new WelmeBex.Utilities.OBD2.DiagnosticReport
        {
            RetrievedDTCsState = DiagnosticItemState.Successful, RetrievedDTCs = ["P0101", "P0300", "P0420"],
            PendingDTCsState = DiagnosticItemState.Successful, PendingDTCs = ["P0171"],
            ObdStandardCodeState = DiagnosticItemState.Successful, ObdStandardCode = OBD_Standards.CARB, ProtocolName = "ISO 15765-4",
            EcmScanToolDateState = DiagnosticItemState.Failure,
        };
        // A row over the report for one item; its image and description follow that item's data
        // and state.
        DiagnosticReportRow Row(DiagnosticItem item) => new() { Name = item.ToString(), DiagnosticItem = item, Item = report };

        var stored = Row(DiagnosticItem.StoredCount);
        // Three stored codes show a warning, and the count is written as a number.
        Assert.Equal(("Warning32.png", "3 stored trouble codes."), (stored.Image, stored.Description));
        var pending = Row(DiagnosticItem.PendingCount);
        // A single pending code shows success, and the count is written out as One.
        Assert.Equal(("Success32.png", "One pending trouble code."), (pending.Image, pending.Description));
        var standard = Row(DiagnosticItem.ObdStandardCode);
        Assert.Equal(("ObdI32.png", "The OBD standard for ISO 15765-4 is based on CARB, OBD and emissions"), (standard.Image, standard.Description));
        // The DTC list item was never given a state, so it reads Not available.
        Assert.Equal("Not available.", Row(DiagnosticItem.Dtcs).Description);
        var date = Row(DiagnosticItem.EcmScanToolDate);
        Assert.Equal("Warning32.png", date.Image);
        // A failed item shows a warning and has no description.
        Assert.False(date.HasDescription);
    }

    [Fact]
    public async Task VehicleInformationShowsTheVinAndCalibrationIds()
    {
        var scanTool = await ConnectAsync();
        var viewModel = new VehicleInformationViewModel(scanTool, Answers.Of<IDialogService>(), Answers.Of<IErrorService>(), new InlineMainThread(), new Preferences());

        await viewModel.OnPageAppearingAsync();
        await viewModel.RefreshCommand.ExecutionTask!;

        var identification = viewModel.Items[0];
        // The VIN row matches what service 09 reads directly.
        Assert.Equal(("VIN", scanTool.Service09.ReadVin()), (identification[0].Name, identification[0].Details));
        Assert.Contains(identification, row => row.Name.StartsWith("Calibration ID"));
    }

    /// <summary>
    /// The report's refresh reads every item through the app's sequencer; each row takes its data
    /// and state as it is read, and the report completes with what the emulated vehicle holds.
    /// </summary>
    [Fact]
    public async Task DiagnosticReportIsReadItemByItemAndCompletes()
    {
        ServicesTests.PlatformPreferences.Install();
        var scanTool = await ConnectAsync();
        var sequencer = new DiagnosticReportSequencer(scanTool);
        var viewModel = new DiagnosticReportViewModel(scanTool, Answers.Of<IDialogService>(), Answers.Of<IErrorService>(), new InlineMainThread(),
            Answers.Of<INavigationService>(), Answers.Of<WelmeBex.Utilities.Services.IAppInformationService>(), Answers.Of<WelmeBex.Utilities.Services.IDirectoryService>(),
            Answers.Of<IVehicleManagementService>(), new Preferences(), Answers.Of<IDeviceDisplayService>(), sequencer);
        // The sequencer's completion event completes this task with the report.
        var completed = new TaskCompletionSource<WelmeBex.Utilities.OBD2.DiagnosticReport?>();
        sequencer.DiagnosticReportComplete += (_, e) => completed.TrySetResult(e.Report);

        await viewModel.OnPageAppearingAsync();
        // Appearing starts the read, and the wait gives up after 60 seconds.
        var report = await completed.Task.WaitAsync(TimeSpan.FromSeconds(60));

        Assert.False(sequencer.IsReadingDiagnosticReport);
        // Every diagnostic item received a state.
        Assert.Equal(Enum.GetValues<DiagnosticItem>().Length, report!.DataItemStates.Count);
        DiagnosticReportRow Row(DiagnosticItem item) => viewModel.Items.Single(row => row.DiagnosticItem == item);
        Assert.Equal(("Success32.png", "TESTVIN"), (Row(DiagnosticItem.SubVIN).Image, Row(DiagnosticItem.SubVIN).Description));
        Assert.Single(report.RetrievedDTCs);
        Assert.Equal(("Warning32.png", "One stored trouble code."), (Row(DiagnosticItem.StoredCount).Image, Row(DiagnosticItem.StoredCount).Description));
        Assert.NotEmpty(report.Mode6Results);
        // The measurement count is the number of mode 6 results.
        Assert.Equal(string.Format("{0} on-board measurements are available.", report.Mode6Results.Count), Row(DiagnosticItem.AnswerConversion).Description);
        Assert.Equal(DiagnosticItemState.Successful, report.DataItemStates[DiagnosticItem.Calibrations]);
    }

    /// <summary>
    /// A report read from the emulated vehicle fills the report's HTML template: the VIN hidden but
    /// for its end, its codes listed, an unfilled contact left out; the page carries its style, and
    /// its PDF holds a page.
    /// </summary>
    [Fact]
    public async Task DiagnosticReportFillsItsHtmlTemplate()
    {
        // Reads the report straight from the sequencer, with a view proxy that records the
        // updates.
        var report = await new DiagnosticReportSequencer(await ConnectAsync()).ReadDiagnosticReportAsync(Answers.Of<IDiagnosticReportView>());
        // The template is split into lines; the VIN is hidden rather than emptied, and the command
        // history is left out.
        string html = report.PopulateFormattedVehicleInfoContent(DiagnosticReportHelper.FormattedHtmlContentTemplate.Split('\n'),
            WelmeBex.Utilities.Settings.PreferencesHelper.PreferenceValueStatusReadyId, WelmeBex.Utilities.Settings.PreferencesHelper.OfficeContactId,
            hideVin: true, emptyOutVin: false, includeCommandHistory: false);
        // Puts the given style into the page's head.
        report.FormattedHtmlContent = WelmeBex.Mvvm.Core.Services.HtmlTransform.Transform(html, "td { color: red; }", string.Empty);

        // The seven-character test VIN shows with its first character masked: TESTVIN gives
        // *ESTVIN.
        Assert.Contains("<tr><td>VIN</td><td>*ESTVIN</td></tr>", html);
        Assert.Contains($"<td>{string.Join(", ", report.RetrievedDTCs)}</td>", html);
        // The office contact, not filled in, leaves no trace in the page.
        Assert.DoesNotContain("OfficeContact", html);
        Assert.Contains($"<p id=\"StatusReady\">{report.MonitorStates}</p>", html);
        // The style must appear before the head closes.
        Assert.Contains("<style>\ntd { color: red; }", report.FormattedHtmlContent[..report.FormattedHtmlContent.IndexOf("</head>")]);
        // A PDF file begins with the bytes %PDF.
        Assert.StartsWith("%PDF", System.Text.Encoding.ASCII.GetString(report.ToPdf()[..4]));
    }

    /// <summary>
    /// A PID Values row deleted while the page reads is read no more: the monitor polls the PIDs
    /// of the rows left (it kept polling the deleted one).
    /// </summary>
    [Fact]
    public async Task PIDValuesRowDeletedIsReadNoMore()
    {
        ServicesTests.PlatformPreferences.Install();
        var scanTool = await ConnectAsync();
        var pidMonitor = new PIDMonitor(scanTool, new PIDMonitorInitialization(new Preferences()), scanTool.UnitSystemProvider);
        var dialogs = Answers.Of<IDialogService>();
        Answers.For(dialogs).Results[nameof(IDialogService.DisplayLoggableItemSelector)] = Chosen(new LoggableItem(PID.SAE.EngineCoolantTemp), new LoggableItem(PID.SAE.VehicleSpeed));
        Answers.For(dialogs).Results[nameof(IDialogService.DisplayYesNoAlert)] = true;
        var viewModel = PIDValues(scanTool, pidMonitor, dialogs, PIDValuesFile());
        await viewModel.OnPageAppearingAsync();
        await viewModel.selectPidsCommand.ExecuteAsync(null);

        // Deletes the second row, vehicle speed, while the page is polling.
        await viewModel.deleteRowCommand.ExecuteAsync(viewModel.Items[1]);
        var frames = new List<PID[]>();
        var secondFrame = new TaskCompletionSource<PID[]>(TaskCreationOptions.RunContinuationsAsynchronously);
        pidMonitor.PIDFrameCompleted += (_, e) =>
        {
            // Frames arrive on the monitor's thread, so the list is locked while it is read and
            // changed.
            lock (frames)
            {
                frames.Add([.. e.Responses.Select(response => (PID)response.PID)]);
                // The second frame is checked, which leaves one whole frame for the deletion to
                // reach the polling.
                if (frames.Count == 2)
                    secondFrame.TrySetResult(frames[1]);
            }
        };
        // Waits twenty seconds at most.
        var read = await secondFrame.Task.WaitAsync(TimeSpan.FromSeconds(20));
        await viewModel.OnPageDisappearingAsync();

        // Only the coolant temperature is still polled.
        Assert.Equal([PID.SAE.EngineCoolantTemp], read);
    }
}

/// <summary>
/// Runs what the view models queue on the main thread at once, one action at a time as on the one main thread.
/// </summary>
internal sealed class InlineMainThread : IMainThreadService
{
    /// <summary>
    /// One lock shared by every instance, so actions queued from different threads or view models
    /// never run at the same time.
    /// </summary>
    private static readonly object mainThread = new();

    /// <summary>
    /// Every caller is reported as being on the main thread, so view models run main-thread code
    /// directly.
    /// </summary>
    public bool RunningOnMainThread => true;

    /// <summary>
    /// The action runs synchronously on the caller's thread. C# locks are reentrant, so an action
    /// that queues another runs it inline on the same thread instead of deadlocking.
    /// </summary>
    public void BeginInvokeOnMainThread(Action action) { lock (mainThread) action(); }

    /// <summary>
    /// Completes only after the action has run, and an exception from the action is thrown by the
    /// call itself instead of through the task.
    /// </summary>
    public Task InvokeOnMainThreadAsync(Action action)
    {
        BeginInvokeOnMainThread(action);
        return Task.CompletedTask;
    }

    public Task RunOnMainThreadAsync(Action action) => InvokeOnMainThreadAsync(action);
}

/// <summary>
/// An interface whose members record their calls and answer from a table (a function there answers
/// from the call's arguments; else a completed task of the default value), for the app's dialog
/// and error services.
/// </summary>
public class Answers : DispatchProxy
{
    /// <summary>
    /// Every call in order, with its method name and its arguments; a call with no arguments
    /// records an empty array.
    /// </summary>
    public List<(string Name, object?[] Args)> Calls { get; } = [];

    /// <summary>
    /// Keyed by method name only, so overloads share one entry; property reads use the getter's
    /// name, such as get_View.
    /// </summary>
    public Dictionary<string, object?> Results { get; } = [];

    /// <summary>
    /// The proxy implements T and derives from Answers.
    /// </summary>
    public static T Of<T>() where T : class => Create<T, Answers>();

    /// <summary>
    /// Casts a proxy from Of back to Answers so a test can read its calls or script its answers;
    /// any other object throws.
    /// </summary>
    public static Answers For(object proxy) => (Answers)proxy;

    protected override object? Invoke(MethodInfo? method, object?[]? args)
    {
        Calls.Add((method!.Name, args ?? []));
        Type type = method.ReturnType;
        // A function entry is called with the call's arguments, and what it returns becomes the
        // answer.
        if (Results.TryGetValue(method.Name, out object? result) && result is Func<object?[], object?> answer)
            result = answer(args ?? []);
        // A scripted answer for a Task<T> method is wrapped by Task.FromResult<T>, built through
        // reflection; for any other method it is returned as is.
        if (Results.ContainsKey(method.Name))
            return type.IsGenericType && type.GetGenericTypeDefinition() == typeof(Task<>) ? typeof(Task).GetMethod(nameof(Task.FromResult))!.MakeGenericMethod(type.GetGenericArguments()[0]).Invoke(null, [result]) : result;
        // Unscripted, a plain task completes at once.
        if (type == typeof(Task))
            return Task.CompletedTask;
        if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(Task<>))
        {
            Type resultType = type.GetGenericArguments()[0];
            // An unscripted Task<T> completes with T's default, so an unscripted yes/no prompt
            // answers false and is declined.
            return typeof(Task).GetMethod(nameof(Task.FromResult))!.MakeGenericMethod(resultType).Invoke(null, [resultType.IsValueType ? Activator.CreateInstance(resultType) : null]);
        }
        // Other value types get their default value; void and reference types get null.
        return type.IsValueType && type != typeof(void) ? Activator.CreateInstance(type) : null;
    }
}
