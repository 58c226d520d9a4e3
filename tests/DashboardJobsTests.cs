using System.Reflection;
using System.Xml;
using Microsoft.Maui.Devices;
using WelmeBex.AppCore.Services;
using WelmeBex.Dashboards;
using WelmeBex.Dashboards.Designer;
using WelmeBex.Dashboards.Enums;
using WelmeBex.Dashboards.Gauges;
using WelmeBex.Mvvm.Core.Primitives;
using WelmeBex.Mvvm.ViewModels.Dashboards;
using WelmeBex.Mvvm.ViewModels.Dashboards.Style;
using WelmeBex.OBD2.Parameters;
using WelmeBex.Utilities;
using WelmeBex.Utilities.Services;
using WelmeBex.Utilities.VehicleManagement;
using Xunit;
using Path = System.IO.Path;

namespace WelmeBex.Tests;

/// <summary>
/// The dashboard jobs of the first commit: paste and clone, the combined page and the page per
/// VIN, the vehicle quick selects, the designers' last template and premium dialog, the warnings'
/// comparisons, and a push button's wait while the recording stops.
/// </summary>
public class DashboardJobsTests
{
    private static SingleDashboardPage Page(params (PID Pid, DashboardItemType Type)[] gauges)
    {
        var page = new TestDashboardPage(Path.Combine(Path.GetTempPath(), $"{Guid.NewGuid():N}.dashboard"));
        foreach (var (pid, type) in gauges)
        {
            var location = new PanelLayoutLocation(30, 30, 10, 20);
            page.AddDashboardItem(PlatformContext.Instance, type == DashboardItemType.DigitalGauge
                ? new DigitalGaugeDashboardItem(new LoggableItem(pid), location, page, new DigitalGaugeConfiguration(new GaugeDigitalStyle(DigitalGaugeBuiltInStyle.Dark)))
                : new CompassGaugeDashboardItem(new LoggableItem(pid), location, page, new CompassGaugeConfiguration(new GaugeCompassStyle(CompassGaugeBuiltInStyle.Dark))));
        }

        page.Save();
        return page;
    }

    private static DashboardViewModel Screen(IDashboardService dashboards, IDialogService dialogs, INavigationService navigation = null)
    {
        ServicesTests.PlatformPreferences.Install();
        TestDisplay.Install();
        InstallMainThread();
        var vehicles = Answers.Of<IVehicleManagementService>();
        Answers.For(vehicles).Results[nameof(IVehicleManagementService.DeserializeAndSplitVehicleQuickSelectList)] = (new List<string> { "Car" }, "Car");
        Answers.For(vehicles).Results[nameof(IVehicleManagementService.GetVehicles)] = new List<Vehicle>();
        var preferences = new WelmeBex.Utilities.Settings.Preferences();
        var scanTool = new WelmeBex.OBD2.ScanTool();
        var viewModel = new DashboardViewModel(scanTool, new PIDMonitor(scanTool, new PIDMonitorInitialization(preferences), scanTool.UnitSystemProvider), preferences,
            vehicles, dashboards, dialogs, Answers.Of<IErrorService>(), navigation ?? Answers.Of<INavigationService>(), new InlineMainThread(), Answers.Of<IDeviceDisplayService>());
        viewModel.RegisterToolbarManager(Answers.Of<WelmeBex.AppCore.Interfaces.IToolbarManager>());
        return viewModel;
    }

    /// <summary>
    /// MAUI's main thread on this machine: the caller's thread.
    /// </summary>
    internal static void InstallMainThread() =>
        typeof(Microsoft.Maui.ApplicationModel.MainThread).GetMethod("SetCustomImplementation", BindingFlags.Static | BindingFlags.NonPublic)!
            .Invoke(null, [(Func<bool>)(() => true), (Action<Action>)(action => action())]);

    internal sealed class TestDisplay : IDeviceDisplay
    {
        private static readonly TestDisplay Instance = new();

        public static TestDisplay Install()
        {
            typeof(DeviceDisplay).GetMethod("SetCurrent", BindingFlags.Static | BindingFlags.NonPublic)!.Invoke(null, [Instance]);
            return Instance;
        }

        public bool KeepScreenOn { get; set; }

        public DisplayInfo MainDisplayInfo => new(1920, 1080, 1, DisplayOrientation.Landscape, DisplayRotation.Rotation0);

        public event EventHandler<DisplayInfoChangedEventArgs> MainDisplayInfoChanged { add { } remove { } }
    }

    /// <summary>
    /// A gauge held down and cloned stands twice on its page; one edited is copied to the
    /// clipboard, and Paste adds it again; the page is saved with all three.
    /// </summary>
    [Fact]
    public async Task GaugeClonedAndPastedStandsAgainOnItsSavedPage()
    {
        var page = Page((PID.SAE.EngineRPM, DashboardItemType.DigitalGauge));
        var manager = Answers.Of<WelmeBex.Dashboards.Management.IDashboardManager>();
        Answers.For(manager).Results["GetPagesAsync"] = new List<SingleDashboardPage> { page }.AsReadOnly();
        var vehicles = Answers.Of<IVehicleManagementService>();
        Answers.For(vehicles).Results[nameof(IVehicleManagementService.GetVehicles)] = new List<Vehicle>();
        var dialogs = Answers.Of<IDialogService>();
        var choices = new Queue<int>([2, 0]);
        Answers.For(dialogs).Results[nameof(IDialogService.DisplayActionSheet)] = (Func<object[], object>)(_ => new WelmeBex.AppCore.Primitives.ActionSheetResult { SelectedButtonIndex = choices.Dequeue() });
        var navigation = Answers.Of<INavigationService>();
        Answers.For(navigation).Results["get_" + nameof(INavigationService.Dashboard)] = Answers.Of<IDashboardNavigation>();
        var viewModel = Screen(new DashboardService(vehicles, new TestDashboardPreferences(), manager), dialogs, navigation);

        await viewModel.OnPageAppearingAsync();
        // On the main thread, as the page's taps are, so the drawing thread's refresh doesn't walk the page as it changes.
        new InlineMainThread().BeginInvokeOnMainThread(() =>
        {
            viewModel.OnLongClick(page.DashboardItems[0].View);
            viewModel.OnLongClick(page.DashboardItems[0].View);
            viewModel.pasteCommand.ExecuteAsync(null).GetAwaiter().GetResult();
        });
        await viewModel.OnPageDisappearingAsync();

        Assert.Equal(3, page.DashboardItems.Count);
        var saved = new TestDashboardPage(page.FilePath);
        await saved.PrepareForDrawing(null);
        Assert.All(saved.DashboardItems, item => Assert.Equal(PID.SAE.EngineRPM, Assert.IsType<DigitalGaugeDashboardItem>(item).LoggableItem.PID));
        Assert.Equal(3, saved.DashboardItems.Count);
    }

    /// <summary>
    /// The pages after the first that show only CAN bus gauges are combined into one page before
    /// them; with two, the account's page for the VIN stands first, with nothing personalized.
    /// </summary>
    [Fact]
    public async Task CanOnlyPagesAfterTheFirstAreCombinedAndPersonalizedByVin()
    {
        var first = Page((PID.SAE.EngineRPM, DashboardItemType.DigitalGauge));
        var second = Page((PID.SAE.VehicleSpeed, DashboardItemType.DigitalGauge));
        var third = Page((PID.SAE.EngineRPM, DashboardItemType.DigitalGauge), (PID.SAE.VehicleSpeed, DashboardItemType.DigitalGauge));
        var dashboards = Answers.Of<IDashboardService>();
        Answers.For(dashboards).Results[nameof(IDashboardService.GetSerializedDashboards)] = new List<SingleDashboardPage> { first, second, third };
        Answers.For(dashboards).Results["get_" + nameof(IDashboardService.Manager)] = Answers.Of<WelmeBex.Dashboards.Management.IDashboardManager>();
        var navigation = Answers.Of<INavigationService>();
        var dashboardNavigation = Answers.Of<IDashboardNavigation>();
        Answers.For(navigation).Results["get_" + nameof(INavigationService.Dashboard)] = dashboardNavigation;
        Answers.For(dashboardNavigation).Results[nameof(IDashboardNavigation.OpenDashboardSettingsPageAsync)] = (WelmeBex.Core.Graphics.Color?)WelmeBex.Core.Graphics.Color.Black;
        var viewModel = Screen(dashboards, Answers.Of<IDialogService>(), navigation);

        await viewModel.OnPageAppearingAsync();
        await viewModel.OnPageDisappearingAsync();

        var vinPage = Assert.IsType<PersonalizedDashboardPageByVin>(viewModel.DashboardLayouts[0]);
        var combined = Assert.IsType<DashboardPage>(viewModel.DashboardLayouts[1]);
        Assert.Same(combined, vinPage.CombinedPage);
        Assert.Contains("no account", vinPage.EmptyText);
        Assert.Equal(new[] { second, third }, combined.ReplicatedPages);
        Assert.True(second.IsReplicationMode && !first.IsReplicationMode);
        Assert.Same(combined, viewModel.ActiveDashboardLayout);
        Assert.Equal(3, combined.GaugeViews.Length);
        Assert.Equivalent(new[] { PID.SAE.EngineRPM, PID.SAE.VehicleSpeed }, viewModel.RequiredPIDs);

        // Its settings applied, the combined page stays shown, not the first page it holds.
        await viewModel.configureDashboardSettingsCommand.ExecuteAsync(null);
        Assert.Same(combined, viewModel.ActiveDashboardLayout);

        // Paged to (Next Dashboard), the page per VIN is shown, not the first page it combines.
        viewModel.ShowDashboardAt(0);
        for (var i = 0; i < 100 && viewModel.ActiveDashboardIndex != 0; i++)
            await Task.Delay(20);
        Assert.Same(vinPage, viewModel.ActiveDashboardLayout);
    }

    /// <summary>
    /// From the start, with Dashboards never opened, a vehicle added is linked to the default
    /// dashboard and one deleted loses its links (the dashboard manager followed the vehicles only
    /// once Dashboards had loaded).
    /// </summary>
    [Fact]
    public void VehicleAddedGetsTheDefaultDashboardAndLosesItsLinksWhenDeleted()
    {
        string data = StartTests.DataFolderWithTheEmulatedAdapter();
        int Links()
        {
            using var dashboards = new SQLite.SQLiteConnection(Path.Combine(data, "Dashboards", "Dashboards.db3"));
            return dashboards.Table<WelmeBex.Utilities.DashboardManagement.Repository.VehicleDashboard>().Count();
        }

        StartTests.RunHost("tap Settings\ntap Vehicles\ntap Add Vehicle\ntype Vehicle name=Civic\ntype VIN=1HGCM82633A004352\ntap OK\ntap Civic\nquit\n", data);
        Assert.Equal(1, Links());
        // Add Vehicle cancelled returns to the vehicles, where the vehicle is deleted.
        StartTests.RunHost("tap Settings\ntap Vehicles\ntap Add Vehicle\ntap Cancel\ntap Delete Vehicle\ntap Yes\nquit\n", data);
        Assert.Equal(0, Links());
    }

    /// <summary>
    /// The vehicle quick selects keep the order stored, new vehicles after them, and the selected
    /// one is the active vehicle's.
    /// </summary>
    [Fact]
    public async Task VehicleQuickSelectsKeepTheirStoredOrder()
    {
        ServicesTests.PlatformPreferences.Install();
        var vehicles = new VehicleManagementService(Answers.Of<IDialogService>(), Answers.Of<INavigationService>(), Answers.Of<WelmeBex.InAppPurchasing.IInAppPurchaseService>());
        await vehicles.InitializeAsync(Directory.CreateTempSubdirectory().FullName, "test");
        var civic = vehicles.AddNewVehicle("", 2010, "Honda", "Civic", "");
        var golf = vehicles.AddNewVehicle("", 2012, "VW", "Golf", "");
        await vehicles.SetActiveVehicle(golf);

        await vehicles.SerializeVehicleQuickSelectList([golf.Description, civic.Description], "");
        var polo = vehicles.AddNewVehicle("", 2015, "VW", "Polo", "");
        var (names, active) = await vehicles.DeserializeAndSplitVehicleQuickSelectList();

        Assert.Equal([golf.Description, civic.Description, polo.Description], names);
        Assert.Equal(golf.Description, active);
    }

    /// <summary>
    /// A digital gauge's designer, and a free compass's, opened keeps the gauge's style (the template
    /// last applied in a designer replaced it, its warnings lost at OK); a template picked from the
    /// menu is applied, the compass's editors made afresh for its style (the rose's editor was left
    /// unmade, and tearing it down threw).
    /// </summary>
    [Fact]
    public async Task DigitalAndCompassDesignersKeepTheGaugesStyleUntilATemplateIsPicked()
    {
        ServicesTests.PlatformPreferences.Install();
        InstallMainThread();
        var digital = Page((PID.SAE.EngineRPM, DashboardItemType.DigitalGauge)).DashboardItems[0];
        var compass = Page((PID.SAE.EngineRPM, DashboardItemType.CompassGauge)).DashboardItems[0];
        var (digitalStyle, compassStyle) = (digital.ViewSettings.Style, compass.ViewSettings.Style);
        var (dialogs, directories) = (Answers.Of<IDialogService>(), Answers.Of<IDirectoryService>());
        Answers.For(directories).Results["get_DashboardTemplateDirectory"] = Directory.CreateTempSubdirectory().FullName;
        Answers.For(dialogs).Results[nameof(IDialogService.DisplaySingleOptionSelector)] = (Func<object?[], object?>)(args =>
            ((IEnumerable<SingleOptionItem>)args[1]).First(option => option.Name == nameof(CompassGaugeBuiltInStyle.Retro)));

        Microsoft.Maui.Storage.Preferences.Default.Set("LastTemplateSelected", "DigitalGauge NeonGold");
        _ = new DigitalGaugeDesignerViewModel(digital, new TestDashboardPreferences(), Answers.Of<IDirectoryService>(), Answers.Of<INavigationService>(),
            dialogs, Answers.Of<IErrorService>());
        var designer = new CompassGaugeDesignerViewModel(compass, new TestDashboardPreferences(), directories, Answers.Of<INavigationService>(),
            dialogs, Answers.Of<IErrorService>());
        Assert.Same(digitalStyle, digital.ViewSettings.Style);
        Assert.Same(compassStyle, compass.ViewSettings.Style);

        await designer.ShowMenuCommand.ExecuteAsync(null);
        Assert.Equal(WelmeBex.Core.Graphics.Color.FromWhite(0.3f).Hex, ((GaugeCompassStyle)compass.ViewSettings.Style).Rose.Color.Hex);
    }

    /// <summary>
    /// A premium compass's designer asks for the premium gauges first; continuing is refused while
    /// no product unlocks them (the store answers unpaid), and the template is not applied.
    /// </summary>
    [Fact]
    public async Task PremiumCompassDesignerRefusesTheTemplateWhileLocked()
    {
        ServicesTests.PlatformPreferences.Install();
        InstallMainThread();
        Microsoft.Maui.Storage.Preferences.Default.Set("LastTemplateSelected", "CompassGauge DarkRed");
        var item = Page((PID.SAE.EngineRPM, DashboardItemType.CompassGauge)).DashboardItems[0];
        item.ViewSettings.ProductType = ProductType.Premium;
        var style = item.ViewSettings.Style;
        var dialogs = Answers.Of<IDialogService>();
        var purchases = Answers.Of<WelmeBex.InAppPurchasing.IInAppPurchaseService>();
        Answers.For(purchases).Results["GetLicenseFeatureInformation"] = new List<WelmeBex.InAppPurchasing.LicenseFeatureInformation>();

        _ = new CompassGaugeDesignerViewModel(item, new TestDashboardPreferences(), Answers.Of<IDirectoryService>(), Answers.Of<INavigationService>(),
            dialogs, Answers.Of<IErrorService>());
        var dialog = (WelmeBexDialogViewModel)Assert.Single(Answers.For(dialogs).Calls, call => call.Name == nameof(IDialogService.PresentDialog)).Args[0]!;

        Assert.Equal(WelmeBex.InAppPurchasing.IAPGroup.PremiumGauges, dialog.Content.Group);
        Assert.False(await dialog.ContinueAsync(new VehicleManagementService(dialogs, Answers.Of<INavigationService>(), purchases)));
        Assert.Same(style, item.ViewSettings.Style);
    }

    /// <summary>
    /// A warning set to ≥ fires from its threshold on and is saved so; warnings are numbered as
    /// added (each was "1"), a delete numbers the rest and their labels again, and deleting the last
    /// leaves the default ≤ warning.
    /// </summary>
    [Fact]
    public void WarningAtOrAboveIsSavedAndWarningsAreNumberedAgainAfterADelete()
    {
        var style = new GaugeWarningStyle();
        var warnings = new GaugeWarningViewModel(style, 0, 100, 0, Answers.Of<IDialogService>());
        warnings.AddWarningCommand.Execute(null);
        warnings.AddWarningCommand.Execute(null);
        Assert.Equal(["0", "1"], style.Warnings.Select(warning => warning.Name));
        var atOrAbove = warnings.Warnings[1];
        atOrAbove.Comparison1SelectedIndex = atOrAbove.ComparisonOptions.IndexOf(nameof(ThresholdComparison.GreaterThanOrEqual));
        atOrAbove.Value1.Value = 50;
        atOrAbove.Comparison2SelectedIndex = atOrAbove.ComparisonOptions.IndexOf(nameof(ThresholdComparison.LessThanOrEqual));
        atOrAbove.Value2.Value = 100;

        var text = new StringWriter();
        using (var writer = XmlWriter.Create(text))
        {
            writer.WriteStartElement("Warnings");
            style.ToXml(writer, System.Globalization.CultureInfo.InvariantCulture);
            writer.WriteEndElement();
        }

        var document = new XmlDocument();
        document.LoadXml(text.ToString());
        var loaded = new GaugeWarningStyle();
        loaded.FromXml(document.DocumentElement!, System.Globalization.CultureInfo.InvariantCulture);
        Assert.Equal(ThresholdComparison.GreaterThanOrEqual, loaded.Warnings[1].Comparison);
        Assert.True(loaded.Warnings[1].IsWarning(50));
        Assert.False(loaded.Warnings[1].IsWarning(49.9));

        warnings.DeleteWarningCommand.Execute(warnings.Warnings[0]);
        Assert.Equal("0", Assert.Single(style.Warnings).Name);
        Assert.Equal("0", Assert.Single(warnings.Warnings).Name);
        warnings.DeleteWarningCommand.Execute(warnings.Warnings[0]);
        Assert.Equal(ThresholdComparison.LessThanOrEqual, Assert.Single(style.Warnings).Comparison);
    }

    private sealed class RecordingResponder : IPushButtonGaugeResponder
    {
        public int Taps { get; private set; }

        public bool IsLoggingActive { get; private set; } = true;

        public Task StartOrStopLoggingAsync(Action actionStarted)
        {
            Taps++;
            actionStarted();
            return Task.CompletedTask;
        }

        public void RecordingStopped() => IsLoggingActive = false;

        public Task ResetTotalFuelEconomyAsync(Action actionStarted) => Task.CompletedTask;

        public Task CalibrateDeviceSensorsAsync(Action actionStarted) => Task.CompletedTask;

        public Task ResetTripAsync(Action actionStarted) => Task.CompletedTask;
    }

    /// <summary>
    /// A push button that stops the recording shows the wait until the recording has stopped, and
    /// ignores taps meanwhile.
    /// </summary>
    [Fact]
    public async Task PushButtonWaitsWhileTheRecordingStops()
    {
        InstallMainThread();
        var responder = new RecordingResponder();
        var page = new TestDashboardPage(Path.Combine(Path.GetTempPath(), $"{Guid.NewGuid():N}.dashboard"), responder);
        var button = new PushButtonDashboardItem(new LoggableItem(PID.SAE.EngineRPM), new PanelLayoutLocation(20, 20, 0, 0), page,
            new PushButtonGaugeConfiguration(new GaugePushButtonStyle(PushButtonGaugeBuiltInStyle.NeonGreen)) { Action = PushButtonAction.StartOrStopLogging });
        await page.PrepareForDrawing(null);
        page.AddDashboardItem(PlatformContext.Instance, button);
        var view = (Microsoft.Maui.Controls.View)button.View;
        var tap = view.GestureRecognizers.OfType<Microsoft.Maui.Controls.TapGestureRecognizer>().Single();
        void Tap() => typeof(Microsoft.Maui.Controls.TapGestureRecognizer).GetMethod("SendTapped", BindingFlags.NonPublic | BindingFlags.Instance)!.Invoke(tap, [view, null]);

        Tap();
        Assert.Equal("STOPPING RECORDING...PLEASE WAIT...", AppDialog.Text);
        Tap();
        responder.RecordingStopped();
        for (var i = 0; i < 50 && AppDialog.IsOpen; i++)
            await Task.Delay(20);

        Assert.False(AppDialog.IsOpen);
        Assert.Equal(1, responder.Taps);
    }
}
