/*
 * Drives the dashboard screens' view models much as their pages would, then reloads the saved page
 * to check what reached disk. Each test has its own temporary page path; LoadPage opens a fresh
 * page from that path every time it is called, and Dispose deletes the file and its ".bkp"
 * companion afterwards. Services come from Answers.Of, configured through Answers.For, or from
 * Stand<T>, a DispatchProxy whose members answer by name and otherwise return defaults. Several
 * tests run a chain of steps that share one AddNewDisplayState, so each step's result must be
 * passed on to the next.
 */
using System.Reflection;
using WelmeBex.AppCore.Services;
using WelmeBex.Dashboards;
using WelmeBex.Dashboards.Gauges;
using WelmeBex.Mvvm.Core.Primitives;
using WelmeBex.Mvvm.ViewModels.Dashboards;
using WelmeBex.Mvvm.ViewModels.Dashboards.Style;
using WelmeBex.Utilities.Services;
using WelmeBex.Utilities;
using Xunit;
using Path = System.IO.Path;

namespace WelmeBex.Tests;

/// <summary>
/// The dashboard jobs through the view models the screens bind: a gauge added through the
/// new-display steps, moved and sized through the location editor, styled in its designer.
/// </summary>
public class DashboardViewModelsTests : IDisposable
{
    /// <summary>
    /// xUnit builds a new instance for each test, so each test gets its own path; the "N" format
    /// gives the Guid's 32 hex digits with no hyphens.
    /// </summary>
    private readonly string path = Path.Combine(Path.GetTempPath(), $"{Guid.NewGuid():N}.dashboard");

    /// <summary>
    /// Runs after each test; File.Delete does not throw when the file is absent, so a test that
    /// never saved still cleans up.
    /// </summary>
    public void Dispose()
    {
        File.Delete(path);
        File.Delete(path + ".bkp");
    }

    /// <summary>
    /// A new page object is built on each call, so a reload shows only what was saved to the file,
    /// not what is held in memory by an earlier page.
    /// </summary>
    private SingleDashboardPage LoadPage()
    {
        var page = new TestDashboardPage(path);
        var loaded = new TaskCompletionSource();
        // The callback's argument is ignored; completion alone unblocks the wait below.
        page.BeginLoadAndInflate(_ => loaded.SetResult());
        // Task.Wait with a timeout returns false after 30 seconds, which fails the test instead of
        // hanging it.
        Assert.True(loaded.Task.Wait(TimeSpan.FromSeconds(30)));
        return page;
    }

    /// <summary>
    /// A digital gauge is picked in the type step, NeonGold in the style step, and the reloaded
    /// page holds exactly that one gauge.
    /// </summary>
    [Fact]
    public void GaugeAddedThroughTheNewDisplayStepsIsSavedWithThePage()
    {
        var page = LoadPage();
        var added = false;
        // The state carries the suggested location and page between steps; the callback records
        // that the last step reported the gauge added.
        var state = new AddNewDisplayState { SuggestedLocation = new PanelLayoutLocation(30, 30, 10, 20), DashboardPage = page, OnNewDisplayAdded = () => added = true };
        var errorService = Stand<IErrorService>();

        // The two middle services are passed as null, so these steps run here without them.
        var type = new SelectNewDisplayTypeViewModel(state, new TestDashboardPreferences(), null, null, errorService);
        type.RowSelectedCommand.Execute(type.GaugeTypes.Single(option => option.DashboardItemType == DashboardItemType.DigitalGauge));
        type.ApplyNewDashboardItemAndSave();
        // The style step is built from the type step's own state, so the digital gauge type chosen
        // above carries forward.
        var style = new SelectNewDisplayStyleViewModel(type.AddNewDisplayState, null, null, null, null, errorService);
        // GaugeStyles[0] is the first group of rows; Single throws unless exactly one row there is
        // named NeonGold.
        style.RowSelectedCommand.Execute(style.GaugeStyles[0].Single(row => row.Name == nameof(DigitalGaugeBuiltInStyle.NeonGold)));
        style.ApplyNewDashboardItemAndSave();

        Assert.True(added);
        // Read back from the file, not from the in-memory page, so this checks the save itself.
        var item = Assert.IsType<DigitalGaugeDashboardItem>(Assert.Single(LoadPage().DashboardItems));
        // The suggested PanelLayoutLocation(30, 30, 10, 20) gives 10 here, the third argument
        // becoming the left percentage.
        Assert.Equal(10, item.Location.LeftPercentage);
        // The second cursor's colour is checked so the style picked, not only the gauge type, is
        // shown to have been saved.
        Assert.Equal(WelmeBex.Core.Graphics.Color.FromRgba(220, 200, 30), item.ViewSettings.Style.Cursors[1].Style.Color);
    }

    /// <summary>
    /// An arc gauge's steps as its pages take them: the location row the page marks selected, the
    /// style row it sets, the gauge added last.
    /// </summary>
    [Fact]
    public void ArcGaugeAddedWithTheLocationAndStyleItsPagesChoose()
    {
        var page = LoadPage();
        var state = new AddNewDisplayState { SuggestedLocation = new PanelLayoutLocation(30, 30, 10, 20), DashboardPage = page, OnNewDisplayAdded = () => { }, DisplayType = DashboardItemType.ArcGauge };
        var errorService = Stand<IErrorService>();

        // The row is marked selected by setting IsSelected, as the page's list does, rather than
        // through a command.
        var location = new SelectArcGaugeLocationViewModel(state, null, null, errorService);
        location.LocationOptions.Single(option => option.Location == ArcGaugeLocation.Right).IsSelected = true;
        location.ApplyNewDashboardItemAndSave();
        var style = new SelectNewDisplayStyleViewModel(location.AddNewDisplayState, null, null, null, null, errorService);
        // The selected row is set as a binding would set it, not through RowSelectedCommand as in
        // the digital test.
        style.SelectedGaugeLayoutRow = style.GaugeStyles[0].Single(row => row.Name == nameof(ArcGaugeBuiltInStyle.Dark));
        style.ApplyNewDashboardItemAndSave();

        // The in-memory page is checked first; the reload below checks the same gauge was saved.
        var item = Assert.IsType<ArcGaugeDashboardItem>(Assert.Single(page.DashboardItems));
        // The location chosen in the first step ends up in the style's frame, not on the item's
        // layout.
        Assert.Equal(ArcGaugeLocation.Right, ((GaugeArcStyle)item.ViewSettings.Style).Frame.GaugeLocation);
        Assert.IsType<ArcGaugeDashboardItem>(Assert.Single(LoadPage().DashboardItems));
    }

    /// <summary>
    /// Add Dashboard with no vehicle profile tells the user and adds nothing.
    /// </summary>
    [Fact]
    public async Task DashboardAddedWithNoVehicleIsRefusedWithAMessage()
    {
        // The platform preferences are installed before Preferences is constructed.
        ServicesTests.PlatformPreferences.Install();
        var preferences = new WelmeBex.Utilities.Settings.Preferences();
        var scanTool = new WelmeBex.OBD2.ScanTool();
        var dialogs = Answers.Of<IDialogService>();
        var manager = Answers.Of<WelmeBex.Dashboards.Management.IDashboardManager>();
        var dashboards = Answers.Of<IDashboardService>();
        Answers.For(dashboards).Results["get_" + nameof(IDashboardService.Manager)] = manager;
        // No answers are set for the vehicle service, which is the no-profile case this test
        // names.
        var viewModel = new DashboardViewModel(scanTool, new PIDMonitor(scanTool, new PIDMonitorInitialization(preferences), scanTool.UnitSystemProvider), preferences,
            Answers.Of<IVehicleManagementService>(), dashboards, dialogs, Answers.Of<IErrorService>(), Answers.Of<INavigationService>(), new InlineMainThread(), Answers.Of<IDeviceDisplayService>());

        await viewModel.addDashboardCommand.ExecuteAsync(null);

        // The refusal must appear as an OK alert, and the manager must receive no call at all.
        Assert.Contains(Answers.For(dialogs).Calls, call => call.Name == nameof(IDialogService.DisplayOKAlert));
        Assert.Empty(Answers.For(manager).Calls);
    }

    /// <summary>
    /// Left "55.5" parses and is kept, Top "120" is brought to 100, and Width "x" is rejected and
    /// leaves 30.
    /// </summary>
    [Fact]
    public void GaugeMovedAndSizedInTheLocationEditorIsSavedWithinItsBounds()
    {
        var page = LoadPage();
        page.AddDashboardItem(PlatformContext.Instance, new RadialGaugeDashboardItem(new LoggableItem(WelmeBex.OBD2.Parameters.PID.SAE.EngineRPM),
            new PanelLayoutLocation(30, 30, 10, 20), page, new RadialGaugeConfiguration(new GaugeRadialStyle(RadialGaugeBuiltInStyle.Dark))));

        // The initializer sets the text properties after the constructor, so each goes through the
        // editor's parsing.
        var editor = new GaugeLocationEditorViewModel(page, page.DashboardItems[0]) { Left = "55.5", Top = "120", Width = "x" };
        Assert.True(editor.HasErrors);
        // The editor saves on disappearing even with an invalid field; the reload below reads that
        // save.
        editor.OnDisappearing();

        var location = Assert.Single(LoadPage().DashboardItems).Location;
        Assert.Equal(55.5f, location.LeftPercentage);
        Assert.Equal(100, location.TopPercentage);
        Assert.Equal(30, location.WidthPercentage);
    }

    /// <summary>
    /// A template is chosen from the radial designer's menu, one colour is changed afterwards, and
    /// both changes are saved with the page.
    /// </summary>
    [Fact]
    public async Task GaugeStyledInItsDesignerFromATemplateIsSavedWithThePageAndTheTemplate()
    {
        ServicesTests.PlatformPreferences.Install();
        var page = LoadPage();
        page.AddDashboardItem(PlatformContext.Instance, new RadialGaugeDashboardItem(new LoggableItem(WelmeBex.OBD2.Parameters.PID.SAE.EngineRPM),
            new PanelLayoutLocation(30, 30, 10, 20), page, new RadialGaugeConfiguration(new GaugeRadialStyle(RadialGaugeBuiltInStyle.Dark))));
        var templates = Directory.CreateTempSubdirectory().FullName;
        // A property getter reaches the proxy as a method named "get_" plus the property name, so
        // the key must use that name.
        var directoryService = Stand<IDirectoryService>(("get_DashboardTemplateDirectory", _ => templates));
        // The selector returns a Task, hence Task.FromResult; args[1] is the option list, and
        // Single throws unless NeonBlue is offered exactly once.
        var dialogService = Stand<IDialogService>(("DisplaySingleOptionSelector", args =>
            Task.FromResult(((IEnumerable<SingleOptionItem>)args[1]).Single(option => option.Name == nameof(RadialGaugeBuiltInStyle.NeonBlue)))));
        var designer = new RadialGaugeDesignerViewModel(page.DashboardItems[0], new TestDashboardPreferences(), directoryService, null, dialogService, Stand<IErrorService>());
        // A built-in NeonBlue style to compare with; its frame colour must differ from Dark's for
        // the checks below to mean anything.
        var neonBlue = new GaugeRadialStyle(RadialGaugeBuiltInStyle.NeonBlue);

        // The menu calls the selector answered above, so the NeonBlue template is applied here.
        await designer.ShowMenuCommand.ExecuteAsync(null);
        // The radial axis editor offers the labels' Visible and Rotated options.
        Assert.True(designer.Axis.HasLabelsVisibleAndRotated);
        // Set after the template, so it must override the template's value and not be replaced by
        // it.
        designer.Axis.MajorTicksColor.Color = WelmeBex.Core.Graphics.Color.FromRgb(10, 20, 30);
        // OK saves the page and writes the template to the directory given above.
        await designer.OKCommand.ExecuteAsync(null);

        var style = ((RadialGaugeConfiguration)Assert.Single(LoadPage().DashboardItems).ViewSettings).GaugeStyle;
        Assert.Equal(WelmeBex.Core.Graphics.Color.FromRgb(10, 20, 30), style.Axis.MajorTicks.Color);
        Assert.Equal(neonBlue.Frame.InnerBackgroundColor, style.Frame.InnerBackgroundColor);
        // Shows the template actually replaced the Dark frame, not that both styles happen to
        // share a value.
        Assert.NotEqual(new GaugeRadialStyle(RadialGaugeBuiltInStyle.Dark).Frame.InnerBackgroundColor, style.Frame.InnerBackgroundColor);
        // Templates are stored under a folder named after the gauge type, with the style name and
        // the OctGaugeTemplate extension.
        Assert.True(File.Exists(Path.Combine(templates, nameof(DashboardItemType.RadialGauge), nameof(RadialGaugeBuiltInStyle.NeonBlue) + ".OctGaugeTemplate")));
    }

    /// <summary>
    /// A map gauge frame's bevel colours, swapped in its designer, show swapped in their selectors
    /// and in the style, and the preview is redrawn.
    /// </summary>
    [Fact]
    public void MapFrameBevelColoursSwappedShowInTheirSelectorsAndTheStyle()
    {
        // The view model edits this same frame object, so a swap shows up in style directly.
        var style = new GaugeMapStyle().Frame;
        var frame = new MapGaugeFrameViewModel(style, Stand<IDialogService>());
        // The second colour is captured before any change, as the value expected in BevelColor1
        // after the swap.
        var (first, second) = (WelmeBex.Core.Graphics.Color.Red, style.BevelColor2);
        // Set before subscribing, so only changes from the swap are counted.
        frame.BevelColor1.Color = first;
        var changes = 0;
        frame.StyleChanged += (_, _) => changes++;

        frame.SwapBevelColorsCommand.Execute(null);

        Assert.Equal((second, first), (frame.BevelColor1.Color, frame.BevelColor2.Color));
        Assert.Equal((second, first), (style.BevelColor1, style.BevelColor2));
        // One swap raises StyleChanged twice, and the test holds that count exactly.
        Assert.Equal(2, changes);
    }

    /// <summary>
    /// An arc gauge's designer, opened, leaves the gauge's range (it was set to the style's 0..100).
    /// </summary>
    [Fact]
    public void ArcGaugeDesignerOpenedKeepsTheGaugesRange()
    {
        var page = LoadPage();
        // 200 differs from the style's 0..100 range, so a designer that reset the range would be
        // caught.
        page.AddDashboardItem(PlatformContext.Instance, new ArcGaugeDashboardItem(new LoggableItem(WelmeBex.OBD2.Parameters.PID.SAE.EngineRPM),
            new PanelLayoutLocation(30, 30, 10, 20), page, new ArcGaugeConfiguration(new GaugeArcStyle()) { MaxValue = 200 }));

        // Only the constructor runs; no command is executed.
        _ = new ArcGaugeDesignerViewModel(page.DashboardItems[0], new TestDashboardPreferences(), Stand<IDirectoryService>(), null, Stand<IDialogService>(), Stand<IErrorService>());

        Assert.Equal(200, ((ArcGaugeConfiguration)page.DashboardItems[0].ViewSettings).MaxValue);
    }

    /// <summary>
    /// A gauge edited in its configuration (the dashboard's Edit) keeps its title, range and
    /// multiplier after the page is reloaded; a cancelled edit leaves it as it was.
    /// </summary>
    [Fact]
    public async Task GaugeConfiguredInItsEditorIsSavedWithThePageUnlessCancelled()
    {
        var page = LoadPage();
        page.AddDashboardItem(PlatformContext.Instance, new RadialGaugeDashboardItem(new LoggableItem(WelmeBex.OBD2.Parameters.PID.SAE.EngineRPM),
            new PanelLayoutLocation(30, 30, 10, 20), page, new RadialGaugeConfiguration(new GaugeRadialStyle(RadialGaugeBuiltInStyle.Dark))));
        // Builds a fresh editor on each call, so each one reads the item's current configuration.
        WelmeBex.Mvvm.ViewModels.Dashboards.Configuration.RadialGaugeConfigurationViewModel Edit(DashboardItem item) => new(item,
            Stand<WelmeBex.OBD2.Units.IUnitSystemProvider>(), Stand<IDialogService>(), Stand<WelmeBex.AppCore.PIDs.ILoggableItemSupportService>(), Stand<IErrorService>());

        var editor = Edit(page.DashboardItems[0]);
        editor.Title = "Revs";
        editor.Max = "9000";
        // The option text "x10" is looked up to get its index, and it is saved as
        // ValueMultiplier.TenFold.
        editor.MultiplierSelectedIndex = Array.IndexOf(editor.MultiplierOptions, "x10");
        await editor.OKCommand.ExecuteAsync(null);
        editor.OnDisappearing();
        // Edits the reloaded item, so the discarded "100" would show in the next reload if cancel
        // still saved.
        var cancelled = Edit(Assert.Single(LoadPage().DashboardItems));
        cancelled.Max = "100";
        await cancelled.CancelCommand.ExecuteAsync(null);
        cancelled.OnDisappearing();

        var configuration = (RadialGaugeConfiguration)Assert.Single(LoadPage().DashboardItems).ViewSettings;
        Assert.Equal("Revs", configuration.Title);
        Assert.Equal(9000, configuration.MaxValue);
        Assert.Equal(ValueMultiplier.TenFold, configuration.ValueMultiplier);
        // A new editor shows the saved maximum as the text "9000".
        Assert.Equal("9000", Edit(Assert.Single(LoadPage().DashboardItems)).Max);
    }

    /// <summary>
    /// A colour, a maximum or a graph's sample count typed wrong keeps the value it had (a colour
    /// that was no colour ended the app, a maximum that was no number left the editor open).
    /// </summary>
    [Fact]
    public void ColourOrMaximumTypedWrongKeepsTheOldValue()
    {
        var selector = new WelmeBex.Mvvm.ViewModels.Color.ColorSelectorViewModel("Background", WelmeBex.Core.Graphics.Color.Black, Answers.Of<IDialogService>());
        // Not a colour in any form, so the selector must keep Black.
        selector.ColorHex = "blue-ish";
        var picker = new WelmeBex.Mvvm.ViewModels.Color.ColorPickerViewModel(WelmeBex.Core.Graphics.Color.White, Answers.Of<IErrorService>());
        // Contains non-hex characters, so the picker must keep White.
        picker.ColorHex = "#XYZ12";
        var page = LoadPage();
        page.AddDashboardItem(PlatformContext.Instance, new RadialGaugeDashboardItem(new LoggableItem(WelmeBex.OBD2.Parameters.PID.SAE.EngineRPM),
            new PanelLayoutLocation(30, 30, 10, 20), page, new RadialGaugeConfiguration(new GaugeRadialStyle(RadialGaugeBuiltInStyle.Dark)) { MaxValue = 8000 }));
        // "abc" is not a number, so the page must keep MaxValue 8000 once the editor disappears.
        var editor = new WelmeBex.Mvvm.ViewModels.Dashboards.Configuration.RadialGaugeConfigurationViewModel(page.DashboardItems[0],
            Stand<WelmeBex.OBD2.Units.IUnitSystemProvider>(), Stand<IDialogService>(), Stand<WelmeBex.AppCore.PIDs.ILoggableItemSupportService>(), Stand<IErrorService>()) { Max = "abc" };
        editor.OnDisappearing();
        // The graph's configuration object is kept so its fields can be read directly after the
        // editor is done.
        var graph = new GraphGaugeConfiguration(new GaugeGraphStyle(GraphGaugeBuiltInStyle.Dark)) { MaxValue = 6000, NumberOfPoints = 50 };
        page.AddDashboardItem(PlatformContext.Instance, new GraphGaugeDashboardItem(new LoggableItem(WelmeBex.OBD2.Parameters.PID.SAE.EngineRPM),
            new PanelLayoutLocation(30, 30, 10, 60), page, graph));
        // The valid title is applied while the bad maximum and the empty sample count leave 6000
        // and 50 unchanged.
        new WelmeBex.Mvvm.ViewModels.Dashboards.Configuration.GraphGaugeConfigurationViewModel(page.DashboardItems[1],
            Stand<WelmeBex.OBD2.Units.IUnitSystemProvider>(), Stand<IDialogService>(), Stand<WelmeBex.AppCore.PIDs.ILoggableItemSupportService>(), Stand<IErrorService>())
            { Title = "Revs", Max = "abc", NumberOfSamples = "" }.OnDisappearing();

        // ARGB hex for opaque black, the selector's starting colour.
        Assert.Equal("#FF000000", selector.Color.Hex);
        Assert.Equal("#FFFFFFFF", picker.Color.Hex);
        Assert.Equal(8000, ((RadialGaugeConfiguration)LoadPage().DashboardItems[0].ViewSettings).MaxValue);
        Assert.Equal(("Revs", 6000, 50), (graph.Title1, graph.MaxValue, graph.NumberOfPoints));
    }

    /// <summary>
    /// The dashboard screen's view model loads the active vehicle's pages, shows the first and
    /// has its gauges read from the emulated adapter while the screen is shown.
    /// </summary>
    [Fact]
    public async Task DashboardShownThroughItsViewModelShowsLiveValuesFromTheEmulatedAdapter()
    {
        var page = LoadPage();
        page.AddDashboardItem(PlatformContext.Instance, new RadialGaugeDashboardItem(new LoggableItem(WelmeBex.OBD2.Parameters.PID.SAE.EngineRPM),
            new PanelLayoutLocation(30, 30, 10, 20), page, new RadialGaugeConfiguration(new GaugeRadialStyle(RadialGaugeBuiltInStyle.Dark))));
        // Keep-screen-on is set on the page, so showing it must turn KeepScreenOn on.
        page.IsScreenOn = true;
        page.Save();
        // The display from DashboardJobsTests records KeepScreenOn for the check below.
        var display = DashboardJobsTests.TestDisplay.Install();
        var scanTool = new WelmeBex.OBD2.ScanTool();
        // DemoMode makes the scan tool answer from the emulated adapter, giving values without
        // hardware.
        await scanTool.Connection.ConnectAsync(WelmeBex.OBD2.Communications.InterfaceCommunicationType.DemoMode, null);
        ServicesTests.PlatformPreferences.Install();
        var preferences = new WelmeBex.Utilities.Settings.Preferences();
        var pidMonitor = new PIDMonitor(scanTool, new PIDMonitorInitialization(preferences), scanTool.UnitSystemProvider);
        var manager = Answers.Of<WelmeBex.Dashboards.Management.IDashboardManager>();
        Answers.For(manager).Results["GetPagesAsync"] = new List<SingleDashboardPage> { page }.AsReadOnly();
        var dashboards = Answers.Of<IDashboardService>();
        Answers.For(dashboards).Results["get_" + nameof(IDashboardService.Manager)] = manager;
        Answers.For(dashboards).Results[nameof(IDashboardService.GetSerializedDashboards)] = new List<SingleDashboardPage> { page };
        var vehicles = Answers.Of<IVehicleManagementService>();
        // Quick selects answer one vehicle, "Car", which is also the active one.
        Answers.For(vehicles).Results[nameof(IVehicleManagementService.DeserializeAndSplitVehicleQuickSelectList)] = (new List<string> { "Car" }, "Car");
        var errors = Answers.Of<IErrorService>();
        var viewModel = new DashboardViewModel(scanTool, pidMonitor, preferences, vehicles, dashboards,
            Answers.Of<IDialogService>(), errors, Answers.Of<INavigationService>(), new InlineMainThread(), Answers.Of<IDeviceDisplayService>());
        viewModel.RegisterToolbarManager(Answers.Of<WelmeBex.AppCore.Interfaces.IToolbarManager>());

        await viewModel.OnPageAppearingAsync();
        var item = Assert.Single(((SingleDashboardPage)viewModel.ActiveDashboardLayout!).DashboardItems);
        // Polls up to 100 times, every 100 ms, about ten seconds, until the gauge shows a nonzero
        // value.
        for (var i = 0; i < 100 && ((GaugeView)item.View).CurrentValue == 0; i++)
            await Task.Delay(100);
        await viewModel.OnPageDisappearingAsync();

        Assert.Same(page, viewModel.ActiveDashboardLayout);
        // The page asks for the screen to be kept on while it shows.
        Assert.True(display.KeepScreenOn);
        Assert.Equal([WelmeBex.OBD2.Parameters.PID.SAE.EngineRPM], viewModel.RequiredPIDs);
        Assert.InRange(((GaugeView)item.View).CurrentValue, 1, 16383);
        // Error calls other than WriteMessage fail the test.
        Assert.Empty(Answers.For(errors).Calls.Where(call => call.Name != "WriteMessage"));

        // A gauge held down and cut leaves the page, which is saved without it.
        var dialogs = Answers.Of<IDialogService>();
        // Every action sheet is answered with button index 1, the cut choice in this test.
        Answers.For(dialogs).Results[nameof(IDialogService.DisplayActionSheet)] = new WelmeBex.AppCore.Primitives.ActionSheetResult { SelectedButtonIndex = 1 };
        viewModel = new DashboardViewModel(scanTool, pidMonitor, preferences, vehicles, dashboards,
            dialogs, errors, Answers.Of<INavigationService>(), new InlineMainThread(), Answers.Of<IDeviceDisplayService>());
        viewModel.RegisterToolbarManager(Answers.Of<WelmeBex.AppCore.Interfaces.IToolbarManager>());
        await viewModel.OnPageAppearingAsync();
        // A long click opens the action sheet answered above, so the gauge is cut here.
        viewModel.OnLongClick(Assert.Single(page.DashboardItems).View);
        await viewModel.OnPageDisappearingAsync();

        Assert.Empty(page.DashboardItems);
        // The reload shows the cut was saved, not only applied in memory.
        Assert.Empty(LoadPage().DashboardItems);

        // A page whose keep-screen-on is unset, shown off the main thread, lets the screen sleep.
        page.IsScreenOn = null;
        // With IsScreenOn null, the page no longer asks for the screen to be kept on.
        page.Save();
        var keeper = Answers.Of<IDeviceDisplayService>();
        // CanKeepScreenOn is true, so only the page's setting decides what SetIsScreenOn receives.
        Answers.For(keeper).Results[nameof(IDeviceDisplayService.CanKeepScreenOn)] = true;
        viewModel = new DashboardViewModel(scanTool, pidMonitor, preferences, vehicles, dashboards,
            dialogs, errors, Answers.Of<INavigationService>(), new InlineMainThread(), keeper);
        viewModel.RegisterToolbarManager(Answers.Of<WelmeBex.AppCore.Interfaces.IToolbarManager>());
        // The main-thread check now answers false while actions still run inline on the calling
        // thread.
        typeof(Microsoft.Maui.ApplicationModel.MainThread).GetMethod("SetCustomImplementation", BindingFlags.Static | BindingFlags.NonPublic)!
            .Invoke(null, [(Func<bool>)(() => false), (Action<Action>)(action => action())]);
        // The finally puts back the main-thread setup even if appearing throws, so later tests
        // keep it.
        try { await viewModel.OnPageAppearingAsync(); }
        finally { DashboardJobsTests.InstallMainThread(); }
        await viewModel.OnPageDisappearingAsync();
        // SetIsScreenOn must be called exactly once, and with false.
        Assert.Equal([false], Assert.Single(Answers.For(keeper).Calls, call => call.Name == nameof(IDeviceDisplayService.SetIsScreenOn)).Args);
    }

    /// <summary>
    /// A colour typed in the colour picker as six hex digits is opaque; eight give its alpha.
    /// </summary>
    [Fact]
    public void ColourTypedAsSixHexDigitsIsOpaque()
    {
        var picker = new WelmeBex.Mvvm.ViewModels.Color.ColorPickerViewModel(WelmeBex.Core.Graphics.Color.Black, Answers.Of<IErrorService>());
        // Six digits have no alpha, so the result gains FF and is fully opaque.
        picker.ColorHex = "#3366CC";
        Assert.Equal("#FF3366CC", picker.Color.Hex);
        // With eight digits the leading pair, 80 here, is the alpha.
        picker.ColorHex = "#803366CC";
        Assert.Equal("#803366CC", picker.Color.Hex);
    }

    /// <summary>
    /// HUD mode stays locked while no product unlocks the app (the billing stand-in answers unpaid).
    /// </summary>
    [Fact]
    public async Task HudModeIsRefusedWhileTheAppIsNotUnlocked()
    {
        ServicesTests.PlatformPreferences.Install();
        var preferences = new WelmeBex.Utilities.Settings.Preferences();
        var scanTool = new WelmeBex.OBD2.ScanTool();
        var purchases = Answers.Of<WelmeBex.InAppPurchasing.IInAppPurchaseService>();
        // An empty license list means no product is owned, so the app counts as locked.
        Answers.For(purchases).Results["GetLicenseFeatureInformation"] = new List<WelmeBex.InAppPurchasing.LicenseFeatureInformation>();
        var dialogs = Answers.Of<IDialogService>();
        var display = Answers.Of<IDeviceDisplayService>();
        // A real VehicleManagementService decides the lock from the purchases answer above.
        var viewModel = new DashboardViewModel(scanTool, new PIDMonitor(scanTool, new PIDMonitorInitialization(preferences), scanTool.UnitSystemProvider), preferences,
            new VehicleManagementService(dialogs, Answers.Of<INavigationService>(), purchases, scanTool), Answers.Of<IDashboardService>(),
            dialogs, Answers.Of<IErrorService>(), Answers.Of<INavigationService>(), new InlineMainThread(), display);

        await viewModel.toggleHudModeCommand.ExecuteAsync(null);

        Assert.Contains(Answers.For(dialogs).Calls, call => call.Name == nameof(IDialogService.DisplayToast) && (string)call.Args[0]! == "App must be unlocked for HUD feature.");
        // While locked, the display service must not be called at all.
        Assert.Empty(Answers.For(display).Calls);
    }

    /// <summary>
    /// An implementation of the interface that answers the named members as given and the others
    /// with defaults.
    /// </summary>
    internal static T Stand<T>(params (string Member, Func<object[], object> Answer)[] answers) where T : class
    {
        // DispatchProxy.Create needs T to be an interface and the proxy class to be neither sealed
        // nor abstract; the cast through object reaches the proxy behind T.
        var stand = DispatchProxy.Create<T, StandProxy>();
        ((StandProxy)(object)stand).Answers = answers.ToDictionary(answer => answer.Member, answer => answer.Answer);
        return stand;
    }

    public class StandProxy : DispatchProxy
    {
        internal Dictionary<string, Func<object[], object>> Answers { get; set; } = [];

        /// <summary>
        /// A named answer wins; otherwise Task gets a completed task, value types their default,
        /// and void and every other type null, which is why the selector answer above returns
        /// Task.FromResult itself.
        /// </summary>
        protected override object Invoke(MethodInfo targetMethod, object[] args) =>
            Answers.TryGetValue(targetMethod.Name, out var answer) ? answer(args)
            : targetMethod.ReturnType == typeof(Task) ? Task.CompletedTask
            : targetMethod.ReturnType.IsValueType && targetMethod.ReturnType != typeof(void) ? Activator.CreateInstance(targetMethod.ReturnType) : null;
    }

    /// <summary>
    /// The arc gauge's location step, left for the style step and come back to, lists its
    /// locations again, bound to its step.
    /// </summary>
    [Fact]
    public void ArcGaugeLocationStepComeBackToListsItsLocationsAgain()
    {
        // The arc type is set up front because this test starts at the location step.
        var state = new AddNewDisplayState { SuggestedLocation = new PanelLayoutLocation(30, 30, 10, 20), DashboardPage = LoadPage(), OnNewDisplayAdded = () => { }, DisplayType = DashboardItemType.ArcGauge };
        var location = new SelectArcGaugeLocationViewModel(state, null, null, Stand<IErrorService>());
        // The page is built with the view model and a null second argument.
        var page = new OBDFusion.Pages.Dashboards.SelectArcGaugeLocationPage(location, null!);
        // The page shows, the style step is pushed over it, and the user comes back to it.
        void send(string lifecycle) => page.GetType().GetMethod(lifecycle, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly)!.Invoke(page, null);
        send("OnAppearing");
        send("OnDisappearing");
        send("OnAppearing");

        var options = page.FindByName<Syncfusion.Maui.ListView.SfListView>("arcLocationOptionsView");
        Assert.Same(location, page.BindingContext);
        // The same list must be bound again after returning, not a copy or nothing.
        Assert.Same(location.LocationOptions, options.ItemsSource);
    }
}
