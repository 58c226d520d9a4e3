/*
 * Drives the settings, setup assistant, extras and user-PID screens through their view models,
 * with every service faked by Answers and then checked by what the fakes recorded or what landed
 * on disk. A fake's Results, keyed by member name (property getters by "get_" plus the name), set
 * what it returns, and its Calls list what was invoked, in order. Tests share
 * StoreAccount.Purchases, UserPIDManager and the platform statics set by reflection, so the xUnit
 * collection keeps them from running at the same time. Each test's files go under its own
 * temporary directory, which Dispose removes together with the shared state.
 */
using System.Collections.ObjectModel;
using System.Reflection;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Devices;
using Plugin.InAppBilling;
using WelmeBex.AppCore.Primitives;
using WelmeBex.AppCore.Services;
using WelmeBex.InAppPurchasing;
using WelmeBex.Mvvm.ViewModels.Settings.Extras;
using WelmeBex.Mvvm.ViewModels.Settings;
using WelmeBex.Mvvm.ViewModels.Setup;
using WelmeBex.OBD2.Communications;
using WelmeBex.OBD2.Parameters.Responses;
using WelmeBex.OBD2.Parameters;
using WelmeBex.OBD2;
using WelmeBex.Resources;
using WelmeBex.Utilities.Services;
using WelmeBex.Utilities;
using Xunit;
using Preferences = WelmeBex.Utilities.Settings.Preferences;

namespace WelmeBex.Tests;

/// <summary>
/// The settings, setup, extras and enhanced screens' jobs, through their view models as the app
/// joins them.
/// </summary>
[Collection(nameof(StoreAccount))]
public class SettingsRestoredTests : IDisposable
{
    /// <summary>
    /// xUnit builds a new instance for each test, so every test gets a fresh empty directory here.
    /// </summary>
    private readonly string directory = Directory.CreateTempSubdirectory().FullName;

    /// <summary>
    /// Runs after each test: empties the shared purchase list under the same lock the tests add
    /// with, uninitializes UserPIDManager so a later Initialize can use another directory, and
    /// deletes the whole directory tree.
    /// </summary>
    public void Dispose()
    {
        lock (StoreAccount.Purchases)
            StoreAccount.Purchases.Clear();
        UserPIDManager.Uninitialize();
        Directory.Delete(directory, true);
    }

    /// <summary>
    /// A store over a new ScanTool whose app folders point at the test directory, so anything it
    /// writes is removed in Dispose.
    /// </summary>
    private InAppPurchaseService NewStore() =>
        new(new ScanTool(), new InAppPurchasingTests.MessageLog(), new InAppPurchasingTests.AppFolders(directory), new InAppPurchasingTests.AppInformation(), null);

    /// <summary>
    /// Dialogs whose scanner permission check answers (true, Granted), so extras pages that check
    /// the adapter's permission go on to their products.
    /// </summary>
    private static IDialogService PermittedDialogs()
    {
        var dialogs = Answers.Of<IDialogService>();
        Answers.For(dialogs).Results[nameof(IDialogService.HandleScannerPermissionsAsync)] = (true, ScannerPermissions.Granted);
        return dialogs;
    }

    /// <summary>
    /// Saving happens when the priorities page disappears; the reopened page must show the edit,
    /// and only the write to an unusable path may report an error.
    /// </summary>
    [Fact]
    public async Task EditedPidPrioritiesAreSavedAndAFailedSaveIsTold()
    {
        ServicesTests.PlatformPreferences.Install();
        var scanTool = new ScanTool();
        var paths = Answers.Of<IFilePathService>();
        Answers.For(paths).Results["get_" + nameof(IFilePathService.ApplicationDataDirectory)] = directory;
        // Each monitor loads its priorities from the same file in the test directory, so a second
        // view model sees what the first one saved.
        PIDMonitor NewMonitor()
        {
            var monitor = new PIDMonitor(scanTool, new PIDMonitorInitialization(new Preferences()), scanTool.UnitSystemProvider);
            monitor.FastOrSlowPIDs.Load(Path.Combine(directory, DataInitialization.PrioritiesFileName));
            return monitor;
        }

        var errors = Answers.Of<IErrorService>();
        var priorities = new PIDPrioritySettingsViewModel(NewMonitor(), paths, errors);
        var rpm = priorities.PIDPriorities.Single(model => model.Name == PID.SAE.EngineRPM.Name);
        // Picks a value that surely differs from the current one: VeryLow becomes High, anything
        // else becomes VeryLow, so the save has a change to write.
        var edited = rpm.Priority == UpdatePriority.VeryLow ? UpdatePriority.High : UpdatePriority.VeryLow;
        rpm.Priority = edited;
        await priorities.OnPageDisappearingAsync();

        var reopened = new PIDPrioritySettingsViewModel(NewMonitor(), paths, errors);
        Assert.Equal(edited, reopened.PIDPriorities.Single(model => model.Name == PID.SAE.EngineRPM.Name).Priority);
        Assert.DoesNotContain(Answers.For(errors).Calls, call => call.Name == nameof(IErrorService.ShowError));

        // The defaults are the PIDs' own; a save that can't be written is told.
        reopened.SetDefaultsCommand.Execute(null);
        Assert.Equal(PID.SAE.EngineRPM.Priority, reopened.PIDPriorities.Single(model => model.Name == PID.SAE.EngineRPM.Name).Priority);
        // A directory created at this path means the priorities "file" there is a folder, so
        // saving to it cannot succeed.
        Directory.CreateDirectory(Path.Combine(directory, DataInitialization.PrioritiesFileName + ".d"));
        var unwritable = NewMonitor();
        unwritable.FastOrSlowPIDs.Load(Path.Combine(directory, DataInitialization.PrioritiesFileName + ".d"));
        var failing = new PIDPrioritySettingsViewModel(unwritable, paths, errors);
        // Flips the first PID between Low and High so the failing page has an edit to save when it
        // disappears.
        failing.PIDPriorities[0].Priority = failing.PIDPriorities[0].Priority == UpdatePriority.Low ? UpdatePriority.High : UpdatePriority.Low;
        await failing.OnPageDisappearingAsync();
        // Assert.Single over the whole test's calls also proves that the earlier successful save
        // showed no error; the one error must carry a SaveFailedException.
        Assert.IsType<SaveFailedException>(Assert.Single(Answers.For(errors).Calls, call => call.Name == nameof(IErrorService.ShowError)).Args[0]);
    }

    [Fact]
    public async Task ExtrasWaitForTheAdaptersPermissionAndOfferItsSettings()
    {
        var appInfo = Answers.Of<IAppInfo>();
        // AppInfo.SetCurrent is non-public, so reflection installs the fake, letting the test see
        // that the settings UI was opened.
        typeof(AppInfo).GetMethod("SetCurrent", BindingFlags.Static | BindingFlags.NonPublic)!.Invoke(null, [appInfo]);
        var store = NewStore();
        await store.InitializeAsync();
        var dialogs = Answers.Of<IDialogService>();
        // Permission still needs prompting after both the check and the request, while the
        // two-button alert is confirmed, so the page asks to open the app settings.
        Answers.For(dialogs).Results[nameof(IDialogService.HandleScannerPermissionsAsync)] = (false, ScannerPermissions.NeedsPrompting);
        Answers.For(dialogs).Results[nameof(IDialogService.RequestScannerPermissionsAsync)] = ((bool?)false, ScannerPermissions.NeedsPrompting);
        Answers.For(dialogs).Results[nameof(IDialogService.DisplayTwoButtonAlert)] = true;
        var category = new ExtrasCategoryViewModel(store, new ScanTool(), Answers.Of<INavigationService>(), Answers.Of<INetworkConnectivityService>(), dialogs, Answers.Of<IErrorService>());
        // The first category the store lists is the one under test.
        category.SetInAppProductCategory((await store.GetCategoriesAsync())[0]);

        await category.OnPageAppearingAsync();

        Assert.True(category.IsEmpty);
        var prompt = Assert.Single(Answers.For(dialogs).Calls, call => call.Name == nameof(IDialogService.DisplayTwoButtonAlert));
        // The message is the permission text formatted with the background permission name, two
        // line breaks and the open-settings label; argument 1 is that message and argument 2 the
        // accept button.
        Assert.Equal((string.Format(WelmeBex.Resources.AppResources.ObdPermissionRequiredMessage, WelmeBex.Resources.AppResources.BackgroundPermissionName, Environment.NewLine, Environment.NewLine,
            WelmeBex.Resources.AppResources.OpenSettingsText), WelmeBex.Resources.AppResources.OpenSettingsText), (prompt.Args[1], prompt.Args[2]));
        Assert.Contains(Answers.For(appInfo).Calls, call => call.Name == nameof(IAppInfo.ShowSettingsUI));
    }

    [Fact]
    public async Task ADownloadOverCellularDataIsWarnedOfAndNoneWithoutANetwork()
    {
        const string bought = "com.welmebex.diagnostics.enhanced.mitsubishi.2015";
        // The purchase list is shared with the store, so it is changed under its lock; a purchased
        // state lets the store treat the product as bought.
        lock (StoreAccount.Purchases)
            StoreAccount.Purchases.Add(new InAppBillingPurchase { Id = "1", ProductId = bought, PurchaseToken = "1", State = PurchaseState.Purchased, TransactionDateUtc = DateTime.UtcNow });
        var store = NewStore();
        await store.InitializeAsync();
        var category = (await store.GetCategoriesAsync()).Single(category => category.Name == "Mitsubishi");
        var dialogs = PermittedDialogs();
        var network = Answers.Of<INetworkConnectivityService>();
        // Cellular data is what makes the download ask first.
        Answers.For(network).Results[nameof(INetworkConnectivityService.GetConnectivityStateAsync)] = NetworkConnectivityState.Cellular;
        var viewModel = new ExtrasCategoryViewModel(store, new ScanTool(), Answers.Of<INavigationService>(), network, dialogs, Answers.Of<IErrorService>());
        viewModel.SetInAppProductCategory(category);
        await viewModel.OnPageAppearingAsync();
        await viewModel.OnPageAppearingAsync();
        var product = viewModel.Products.Single(product => product.Product.ProductIdentifier == bought);

        // Declined: nothing is downloaded.
        await viewModel.DownloadProductCommand.ExecuteAsync(product);
        // No result is set for DisplayTwoButtonAlert on this fake; the test expects the last
        // dialog to be that warning, with the message first and Continue third, and no active
        // download after it.
        var warning = Answers.For(dialogs).Calls.Last();
        Assert.Equal((nameof(IDialogService.DisplayTwoButtonAlert), WelmeBex.Resources.AppResources.RequiredExtrasDownloadWarningMessage, WelmeBex.Resources.AppResources.ButtonContinue),
            (warning.Name, warning.Args[0], warning.Args[2]));
        Assert.False(store.HasActiveDownloads);

        // With no network the download stops at an OK alert whose argument 1 is the no-internet
        // message.
        Answers.For(network).Results[nameof(INetworkConnectivityService.GetConnectivityStateAsync)] = NetworkConnectivityState.Disconnected;
        await viewModel.DownloadProductCommand.ExecuteAsync(product);
        Assert.Equal((nameof(IDialogService.DisplayOKAlert), WelmeBex.Resources.AppResources.RequiredInternetConnectionNotAvailableMessage),
            (Answers.For(dialogs).Calls.Last().Name, Answers.For(dialogs).Calls.Last().Args[1]));
    }

    /// <summary>
    /// A category that lists its products as a group of features.
    /// </summary>
    private sealed class FeatureGroup(IInAppPurchaseService store, IDialogService dialogs)
        : ExtrasCategoryViewModel(store, new ScanTool(), Answers.Of<INavigationService>(), Answers.Of<INetworkConnectivityService>(), dialogs, Answers.Of<IErrorService>()), IExtrasGroupViewModel
    {
        /// <summary>
        /// Starts empty; the test expects it to be filled once the page appears, in the order the
        /// group lays out.
        /// </summary>
        public ObservableCollection<ExtrasFeatureProductViewModel> FeatureViewModels { get; } = [];
    }

    [Fact]
    public async Task AGroupListsTheSignInThemeAndScreensProductsFirstAndLeavesTheHiddenOut()
    {
        // Unordered on purpose: the result must be sign-in, then 00003 (theme), 00004 (maximum
        // screens), 00200 and 00300 (pro features), with 00100 and 11000 left out.
        string[] identifiers = ["00200", "00100", "00004", ExtrasCategoryViewModel.signInProductId, "11000", "00003", "00300"];
        var category = new InAppProductCategoryViewModel
        {
            Name = "Features", Description = "", Restrictions = "", UsesSharedDatabase = false, HasDownloadableContent = false,
            Products = [.. identifiers.Select(identifier => new InAppProductViewModel(identifier, false, false))]
        };
        var store = NewStore();
        await store.InitializeAsync();
        var group = new FeatureGroup(store, PermittedDialogs());
        // The host dispatcher is made current before the page is built through it; the page gets
        // the group and category, and SetInAppProductCategory is never called on the group
        // directly.
        var dispatcher = new WelmeBex.Host.HostDispatcher();
        Microsoft.Maui.Dispatching.DispatcherProvider.SetCurrent(dispatcher);
        await dispatcher.InvokeAsync(() => Task.FromResult(new OBDFusion.Pages.Settings.Extras.ExtrasCategoryPage(group, category)));

        await group.OnPageAppearingAsync();

        Assert.Equal([typeof(SignInExtrasProductViewModel), typeof(ThemeExtrasProductViewModel), typeof(MaximumScreensExtrasProductViewModel), typeof(ProFeatureExtrasProductViewModel), typeof(ProFeatureExtrasProductViewModel)],
            group.FeatureViewModels.Select(feature => feature.GetType()));
        Assert.Equal([ExtrasCategoryViewModel.signInProductId, "00003", "00004", "00200", "00300"], group.FeatureViewModels.Select(feature => feature.Product.Product.ProductIdentifier));
    }

    /// <summary>
    /// The connection step of the setup assistant for a Wi-Fi adapter, over the helper, display,
    /// network and navigation services given.
    /// </summary>
    private static SetupAssistantConnectionViewModel NewConnectionStep(SetupAssistantResult result, IScanToolHelperService helper, IDeviceDisplayService display, INetworkConnectivityService network, IDialogService dialogs, INavigationService navigation)
    {
        // Preferences are installed and a fake DeviceInfo set by reflection before the view model
        // reads them; the adapter type is Wi-Fi so the step shows the Wi-Fi instructions.
        ServicesTests.PlatformPreferences.Install();
        typeof(DeviceInfo).GetMethod("SetCurrent", BindingFlags.Static | BindingFlags.NonPublic)!.Invoke(null, [Answers.Of<IDeviceInfo>()]);
        var preferences = new Preferences { InterfaceCommunicationType = InterfaceCommunicationType.Wifi };
        // InlineMainThread is passed for the main-thread service, so the step's work on it runs
        // within the awaited commands the tests call.
        return new SetupAssistantConnectionViewModel(helper, preferences, new WelmeBex.Utilities.Settings.ApplicationSettings(preferences, Answers.Of<IDirectoryService>()), result, navigation, dialogs,
            Answers.Of<IAppInformationService>(), network, display, Answers.Of<IAppPlatformSettingsService>(), new InlineMainThread(), Answers.Of<IErrorService>());
    }

    [Fact]
    public async Task TheGuidedWiFiSetupLinksOpensAndTestsAndStartsAgainAfterSupport()
    {
        var helper = Answers.Of<IScanToolHelperService>();
        Answers.For(helper).Results[nameof(IScanToolHelperService.LinkInterface)] = true;
        Answers.For(helper).Results[nameof(IScanToolHelperService.Open)] = true;
        Answers.For(helper).Results[nameof(IScanToolHelperService.BeginTestAsync)] = new ScanToolTestResult(false, SetupAssistantMessages.ConnectionConnectedNoSSID, null);
        var display = Answers.Of<IDeviceDisplayService>();
        Answers.For(display).Results[nameof(IDeviceDisplayService.ShowWiFiSettingsDialogAsync)] = true;
        Answers.For(display).Results["get_" + nameof(IDeviceDisplayService.WiFiIsEnabled)] = true;
        var navigation = Answers.Of<INavigationService>();
        Answers.For(navigation).Results["get_" + nameof(INavigationService.View)] = Answers.Of<IViewNavigation>();
        var result = new SetupAssistantResult();
        var step = NewConnectionStep(result, helper, display, Answers.Of<INetworkConnectivityService>(), Answers.Of<IDialogService>(), navigation);

        // The settings dialog opens, then the adapter row links (settings again), links the
        // interface, opens the port and tests: no SSID leaves the vehicle ready to scan again.
        async Task RunTheAdapterStepsAsync()
        {
            await step.Instructions[0].OnActionAsync();
            await step.Instructions[0].OnActionAsync();
        }

        await RunTheAdapterStepsAsync();
        Assert.Equal(SetupAssistantNextActionType.WiFi, result.NextActionType);
        // The settings dialog opens twice: once on the first action and again when the adapter row
        // links.
        Assert.Equal(2, Answers.For(display).Calls.Count(call => call.Name == nameof(IDeviceDisplayService.ShowWiFiSettingsDialogAsync)));
        // The helper must see exactly link, open, test, in that order and nothing else.
        Assert.Equal([nameof(IScanToolHelperService.LinkInterface), nameof(IScanToolHelperService.Open), nameof(IScanToolHelperService.BeginTestAsync)], Answers.For(helper).Calls.Select(call => call.Name));
        Assert.Equal(SetupAssistantMessages.VehicleConnectionName, Assert.Single(step.Instructions).Instruction);
        Assert.False(step.CanNavigateFrom);

        // Support closed, the Wi-Fi setup starts again; the network's name refused asks for the permission, its button told that it can act.
        Answers.For(helper).Results[nameof(IScanToolHelperService.BeginTestAsync)] = new ScanToolTestResult(false, SetupAssistantMessages.ConnectionConnectedSSIDDenied, null);
        // Contacting support restarts the Wi-Fi setup, which brings back two instructions.
        await step.contactSupportCommand.ExecuteAsync(null);
        Assert.Equal(2, step.Instructions.Count);
        var fixButtonRefreshed = false;
        // Subscribed only after the restart, so it records whether the rerun itself raised
        // CanExecuteChanged on the fix button.
        step.VehicleConnectionStatus.performActionCommand.CanExecuteChanged += (_, _) => fixButtonRefreshed = true;
        await RunTheAdapterStepsAsync();
        Assert.Equal(("Enable Location Permission", false, true), (step.VehicleConnectionStatus.ActionName, step.IsContactSupportVisible, fixButtonRefreshed));

        // A port that doesn't open ends the run: the button closes the assistant.
        Answers.For(helper).Results[nameof(IScanToolHelperService.Open)] = false;
        await step.contactSupportCommand.ExecuteAsync(null);
        await RunTheAdapterStepsAsync();
        // With Open returning false the run ends and the connect button shows the close text.
        Assert.Equal(SetupAssistantMessages.ConnectionCloseButtonText, step.ConnectButtonText);
    }

    /// <summary>
    /// A disconnected network stops connecting at an OK alert titled with the connect error, before
    /// the helper is called at all.
    /// </summary>
    [Fact]
    public async Task ConnectingWithoutANetworkIsRefused()
    {
        var dialogs = Answers.Of<IDialogService>();
        var helper = Answers.Of<IScanToolHelperService>();
        var network = Answers.Of<INetworkConnectivityService>();
        Answers.For(network).Results[nameof(INetworkConnectivityService.GetConnectivityStateAsync)] = NetworkConnectivityState.Disconnected;
        var step = NewConnectionStep(new SetupAssistantResult(), helper, Answers.Of<IDeviceDisplayService>(), network, dialogs, Answers.Of<INavigationService>());

        await step.connectCommand.ExecuteAsync(null);

        Assert.Equal((nameof(IDialogService.DisplayOKAlert), SetupAssistantMessages.ConnectionConnectErrorTitle), (Answers.For(dialogs).Calls.Last().Name, Answers.For(dialogs).Calls.Last().Args[0]));
        Assert.Empty(Answers.For(helper).Calls);
    }

    /// <summary>
    /// Every Boost shares one UniqueId, so an edited copy replaces the stored PID instead of adding
    /// a second one; only the equation differs between the tests' copies.
    /// </summary>
    private static AdvancedUserPID Boost(string equation) =>
        new("Boost", "Boost", "Engine", "Generic", string.Empty, "01", "0C", equation, "rpm", "rpm", 1, 0, new Bounds(0, 20000), 0, UpdatePriority.Medium, new UniqueId("AdvancedUserPIDboost"));

    [Fact]
    public async Task AnEditedPidIsPolledOnceMonitoringStartsAgainAndTheFilesItReplacesAreBackedUp()
    {
        ServicesTests.PlatformPreferences.Install();
        // Stores the user PIDs, and their backups, under the test directory; Dispose uninitializes
        // it again.
        UserPIDManager.Initialize(directory);
        UserPIDManager.AddUserDefinedPID(Boost("(A*256+B)/4"));
        var scanTool = new ScanTool();
        await scanTool.Connection.ConnectAsync(InterfaceCommunicationType.DemoMode, null);
        var monitor = new PIDMonitor(scanTool, new PIDMonitorInitialization(new Preferences()), scanTool.UnitSystemProvider);
        monitor.Options.SelectedPids.Add(Assert.Single(UserPIDManager.UserDefinedPIDs));
        // The reader gets the selection's ToArray as a delegate, so each call reads the selection
        // as it is then, including the edited PID.
        await monitor.StartAsync(PollingMode.RealTimeCollection, new PIDsTests.Reader(monitor.Options.SelectedPids.ToArray));
        var edited = Boost("(A*256+B)/8");
        // RunContinuationsAsynchronously keeps the awaiting test from resuming inline on the
        // thread that raises the response event.
        var polled = new TaskCompletionSource<double>(TaskCreationOptions.RunContinuationsAsynchronously);
        // Only a response for the edited PID counts; its metric value completes the wait.
        monitor.NewPIDResponseArrived += (_, e) => { if (e.PIDResponse.PID == edited && e.PIDResponse is PIDResponse response) polled.TrySetResult(response.ValueMetric); };
        var settings = Answers.Of<ISettingsNavigation>();
        // The editor answers with the edited PID, as if the user saved the new equation.
        Answers.For(settings).Results[nameof(ISettingsNavigation.OpenUserPIDEditorAsync)] = edited;
        var navigation = Answers.Of<INavigationService>();
        Answers.For(navigation).Results["get_" + nameof(INavigationService.Settings)] = settings;
        var viewModel = new UserDefinedPidsViewModel(scanTool, navigation, Answers.Of<IDialogService>(), Answers.Of<IErrorService>(), new Preferences());

        // Edits the only PID of the only group.
        await viewModel.EditPidCommand.ExecuteAsync(Assert.Single(Assert.Single(viewModel.PIDGroups)));

        Assert.Same(edited, Assert.Single(monitor.Options.SelectedPids));
        // WhenAny returns the poll's task only if the edited PID answered before the 20 second
        // delay ran out.
        Assert.Same(polled.Task, await Task.WhenAny(polled.Task, Task.Delay(TimeSpan.FromSeconds(20))));
        await monitor.StopEverything();
        Assert.Equal("(A*256+B)/8", ((AdvancedUserPID)Assert.Single(UserPIDManager.UserDefinedPIDs)).Formula.Equation);
        // The PID file is replaced on edit, and the previous one must be kept in the backup folder
        // with the old divide-by-4 equation.
        await using var backup = File.OpenRead(Path.Combine(directory, UserPIDs.BackupFolderName, "UserPIDs" + UserPIDManager.FileExtension));
        Assert.Equal("(A*256+B)/4", Assert.Single(await UserPIDs.I.TryReadPidsAsync(backup)).Formula.Equation);
    }
}
