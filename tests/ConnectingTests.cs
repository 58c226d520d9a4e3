/*
 * Tests connecting through ScanToolHelperService as the app does. The communications type and
 * Wi-Fi address come from a Preferences instance, and a dialogs double records which dialogs the
 * service opened. Assertions check the connection state and those dialog calls. The Wi-Fi test
 * uses ConnectionTests' Elm327StandIn process, and the setup tests drive the main page and setup
 * assistant view models. Most other collaborators are Answers doubles.
 */
using CommunityToolkit.Mvvm.Messaging;
using WelmeBex.AppCore.Services;
using WelmeBex.InAppPurchasing;
using WelmeBex.OBD2;
using WelmeBex.OBD2.Communications;
using WelmeBex.Utilities;
using WelmeBex.Utilities.Settings;
using WelmeBex.Utilities.VehicleManagement;
using Xunit;
using Preferences = WelmeBex.Utilities.Settings.Preferences;

namespace WelmeBex.Tests;

/// <summary>
/// Connecting as the app does, through the scan tool helper service, to the adapter that the
/// communications settings name.
/// </summary>
public class ConnectingTests
{
    /// <summary>
    /// Gives the service a fresh dialogs double, which the caller gets back to inspect.
    /// </summary>
    private static (IScanToolHelperService Service, IDialogService Dialogs) CreateService(Preferences preferences) =>
        CreateService(preferences, Answers.Of<IDialogService>());

    /// <summary>
    /// Builds the service on a new ScanTool. ApplicationSettings and ErrorService share the given
    /// preferences, and ErrorService also shares the dialogs, so a failure it shows is recorded on
    /// the double the test reads. Passing a PermissionService lets a test use real permission
    /// checks instead of a double.
    /// </summary>
    private static (IScanToolHelperService, IDialogService) CreateService(Preferences preferences, IDialogService dialogs, IPermissionService? permissions = null) =>
        (new ScanToolHelperService(new ScanTool(), Answers.Of<IPIDMonitor>(), preferences, new ApplicationSettings(preferences, Answers.Of<WelmeBex.Utilities.Services.IDirectoryService>()), Answers.Of<IVehicleManagementService>(),
            Answers.Of<IEnhancedDiagnosticService>(), permissions ?? Answers.Of<IPermissionService>(), dialogs, Answers.Of<ILicenseService>(), Answers.Of<IInAppPurchaseService>(),
            Answers.Of<INetworkConnectivityService>(), Answers.Of<IAppLifecycleService>(), Answers.Of<IDeviceDisplayService>(), new StrongReferenceMessenger(),
            new ErrorService(preferences, dialogs, null!, null!, null!)), dialogs);

    [Fact]
    public async Task ConnectsToTheEmulatedAdapterWithTheProgressDialogOpen()
    {
        ServicesTests.PlatformPreferences.Install();
        // DemoMode connects to the emulated adapter, so no process or network is needed.
        var (service, dialogs) = CreateService(new Preferences { InterfaceCommunicationType = InterfaceCommunicationType.DemoMode });

        await service.ConnectAsync();

        Assert.True(service.IsConnected);
        Assert.Equal(InterfaceCommunicationType.DemoMode, service.ScanTool.Settings.InterfaceCommunicationType);
        // The exact list shows that the progress dialog was opened and then closed, in that order,
        // and that no alert was shown.
        Assert.Equal(["DisplayConnectionProgressDialog", "CloseConnectionProgressDialogAsync"], Answers.For(dialogs).Calls.Select(call => call.Name));
        await service.DisconnectAsync();
        Assert.False(service.IsConnected);
    }

    [Fact]
    public async Task ConnectsOverWifiToTheElm327StandInAndShowsAFailure()
    {
        ServicesTests.PlatformPreferences.Install();
        // The port is not known yet. The Elm327 process picks a free port when it starts, and that
        // port is set on these same preferences before ConnectAsync runs.
        var preferences = new Preferences { InterfaceCommunicationType = InterfaceCommunicationType.Wifi, WiFiDeviceIp = "127.0.0.1" };
        var (service, dialogs) = CreateService(preferences);
        // The using block kills the process before the failing connects that follow.
        using (var adapter = ConnectionTests.Elm327StandIn.Start("--rpm", "1726"))
        {
            // Set after the service was built, yet the connect below uses it, so the service reads
            // the port when it connects.
            preferences.WiFiDevicePort = adapter.Port;

            await service.ConnectAsync();

            Assert.True(service.IsConnected);
            await service.DisconnectAsync();
        }

        // Nothing answers on the port once the adapter is gone: the failure is shown once, in
        // words, and a reconnection fails quietly.
        await service.ConnectAsync();
        // With isReconnecting true, Assert.Single below requires that only the first failed
        // connect displayed an alert.
        await service.ConnectAsync(isReconnecting: true);
        Assert.False(service.IsConnected);
        var alert = Assert.Single(Answers.For(dialogs).Calls, call => call.Name == nameof(IDialogService.DisplayOKAlert));
        // Args[1] is the alert's message, which ends with ": " and the localized text asking to
        // verify the device on its port.
        Assert.EndsWith(": " + WelmeBex.Resources.OBD2Localization.PleaseVerifyThatTheSpecifiedDeviceIsAvailableOnTheExpectedPort, (string)alert.Args[1]!);
    }

    /// <summary>
    /// This machine is a desktop with no runtime permissions and no Bluetooth radio: the Bluetooth
    /// permission is granted, so the driver's own answer is shown.
    /// </summary>
    [Fact]
    public async Task BluetoothLeIsConnectedThroughItsPermissionAndItsDriversAnswerShown()
    {
        ServicesTests.PlatformPreferences.Install();
        // The real permission service is passed here, so the flow passes its Bluetooth permission
        // check and reaches the driver.
        var (service, dialogs) = CreateService(new Preferences { InterfaceCommunicationType = InterfaceCommunicationType.BluetoothLE }, Answers.Of<IDialogService>(), new OBDFusion.Services.PermissionService());

        await service.ConnectAsync();

        // Exactly one OK alert carries the driver's failure.
        Assert.Single(Answers.For(dialogs).Calls, call => call.Name == nameof(IDialogService.DisplayOKAlert));
    }

    [Fact]
    public async Task SetupAssistantOpensOnTheFirstStartUntilAnAdapterIsChosen()
    {
        ServicesTests.PlatformPreferences.Install();
        // A fresh data folder: no adapter chosen.
        Microsoft.Maui.Storage.Preferences.Default.Clear();
        // Each call builds a new main page view model with fresh navigation doubles and reports
        // whether its appearing opened the setup assistant.
        async Task<bool> opensAssistant()
        {
            var navigation = Answers.Of<INavigationService>();
            var view = Answers.Of<IViewNavigation>();
            Answers.For(navigation).Results["get_" + nameof(INavigationService.View)] = view;
            var (scanToolHelper, _) = CreateService(new Preferences());
            await new OBDFusion.ViewModels.AppMainPageViewModel(scanToolHelper, new Preferences(), Answers.Of<IDialogService>(), Answers.Of<IActiveDownloadState>(),
                Answers.Of<IErrorService>(), navigation, Answers.Of<IVehicleManagementService>(), Answers.Of<IDeviceDisplayService>(), new StrongReferenceMessenger(),
                Answers.Of<ILicenseService>(), new OBDFusion.Services.MauiLauncherPageManager(new Preferences(), Answers.Of<IDeviceInformationService>(), Answers.Of<IErrorService>(), null!)).OnPageAppearingAsync();
            return Answers.For(view).Calls.Any(call => call.Name == nameof(IViewNavigation.OpenSetupAssistantAsync));
        }

        Assert.True(await opensAssistant());
        // Written through a separate Preferences instance. The next call's new instances see
        // DemoMode only through the store cleared above, so the assistant no longer opens.
        new Preferences().InterfaceCommunicationType = InterfaceCommunicationType.DemoMode;
        Assert.False(await opensAssistant());
    }

    [Fact]
    public async Task SetupAssistantTestsTheConnectionToTheChosenAdapter()
    {
        ServicesTests.PlatformPreferences.Install();
        var preferences = new Preferences();
        // The DemoMode item is chosen on the same preferences that the connection view model below
        // reads.
        var selection = new WelmeBex.Mvvm.ViewModels.Setup.SetupAssistantAdapterSelectionViewModel(preferences, Answers.Of<IDialogService>(), new InlineMainThread(), Answers.Of<IErrorService>());
        selection.HandleItemSelectedCommand.Execute(selection.Items.First(item => item.Value == InterfaceCommunicationType.DemoMode));
        var result = new WelmeBex.AppCore.Primitives.SetupAssistantResult();
        var helper = Answers.Of<IScanToolHelperService>();
        // The helper double answers a real ScanTool, so the connection test has a real scan tool
        // to connect with while the helper's other members stay doubles.
        Answers.For(helper).Results["get_" + nameof(IScanToolHelperService.ScanTool)] = new ScanTool();
        var network = Answers.Of<INetworkConnectivityService>();
        // The network is answered as Connected for the view model's connectivity check.
        Answers.For(network).Results[nameof(INetworkConnectivityService.GetConnectivityStateAsync)] = NetworkConnectivityState.Connected;
        var connection = new WelmeBex.Mvvm.ViewModels.Setup.SetupAssistantConnectionViewModel(helper, preferences, new ApplicationSettings(preferences, Answers.Of<WelmeBex.Utilities.Services.IDirectoryService>()), result,
            Answers.Of<INavigationService>(), Answers.Of<IDialogService>(), Answers.Of<WelmeBex.Utilities.Services.IAppInformationService>(), network, Answers.Of<IDeviceDisplayService>(),
            Answers.Of<IAppPlatformSettingsService>(), new InlineMainThread(), Answers.Of<IErrorService>());

        // connectCommand is awaited to its end, so the result and NextCommand are checked after
        // the test has finished.
        await connection.connectCommand.ExecuteAsync(null);

        Assert.True(result.ConnectedSuccessfully);
        // A successful test enables the step after it.
        Assert.True(connection.NextCommand.CanExecute(null));
    }
}
