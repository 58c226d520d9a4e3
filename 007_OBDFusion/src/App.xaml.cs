using CommunityToolkit.Mvvm.Messaging;
using OBDFusion.Pages;
using OBDFusion.Services;
using OBDFusion.ViewModels;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using WelmeBex.AppCore;
using WelmeBex.AppCore.Primitives;
using WelmeBex.AppCore.Services;
using WelmeBex.Utilities.Messages;
using WelmeBex.Utilities.Settings;
using System.Diagnostics;
using OBDFusion.Pages.Settings;
using OBDFusion.Views;

namespace OBDFusion;

public sealed partial class App : Application
{
    private readonly IDeviceInformationService deviceInformationService;
    private readonly Preferences preferences;
    private readonly IServiceProvider serviceProvider;
    private readonly IMessenger messenger;
    private readonly LauncherPageManager launcherPageManager;
    private readonly IErrorService errorService;
    private static readonly string SyncfusionLicenseKey;

    /// <summary>
    /// Bootstrapper initialization task - started at app construction for parallel execution during splash.
    /// </summary>
    private Task<TimeSpan> bootstrapperInitializationTask;

    /// <summary>
    /// Never assigned in the code here, so it keeps its default of false.
    /// </summary>
    private bool isFirstWindow;

    public App(MauiMainPageViewModel viewModel, INavigationService navigationService,
        IDeviceInformationService deviceInformationService, IBootstrapperService bootstrapperService,
        Preferences preferences, IServiceProvider serviceProvider, IMessenger messenger,
        LauncherPageManager launcherPageManager, IErrorService errorService)
    {
        this.deviceInformationService = deviceInformationService;
        this.preferences = preferences;
        this.serviceProvider = serviceProvider;
        this.messenger = messenger;
        this.launcherPageManager = launcherPageManager;
        this.errorService = errorService;

        // Use CancellationToken.None here to ensure bootstrapper completes in background
        // This prevents the viewmodel's token from cancelling the task when splash completes
        bootstrapperInitializationTask = bootstrapperService.InitializeAsync(CancellationToken.None);

        InitializeComponent();

        startPage(new MauiMainPage(viewModel));

        setAppTheme();

        // WeakReferenceMessenger is the registered IMessenger, so this registration does not by
        // itself keep the App alive.
        messenger.Register<PreferenceChangedMessage>(this, (recipeint, message) =>
        {
            if (message.PreferenceKey == nameof(CommonPreferences.UseLightTheme) ||
                message.PreferenceKey == nameof(CommonPreferences.UseSystemTheme))
            {
                // Preference changes can arrive off the UI thread, and UserAppTheme must be set on
                // the main thread.
                MainThread.BeginInvokeOnMainThread(() => setAppTheme());
            }
        });

        // As a platform asks before an app reaches a USB device, the user allows the access to the
        // device's files or not.
        messenger.Register<UsbAccessMessage>(this, (recipient, message) => message.Reply(serviceProvider.GetRequiredService<IDialogService>()
            .DisplayYesNoAlert("USB Device", $"Allow access to the USB device at {message.Request.HttpAddress}?")
            .ContinueWith(answer => new UsbAccessMessageRequest.Result { Authorized = answer.Result })));
        // A text the app asks for (such as the USB device's folder) is typed in at a prompt.
        messenger.Register<StringInputMessage>(this, (recipient, message) => message.Reply(serviceProvider.GetRequiredService<IDialogService>()
            .DisplayPromptAsync(message.Request.Title, message.Request.Message, message.Request.Value)
            .ContinueWith(answer => new StringInputMessageRequest.Result { Success = answer.Result != null, Value = answer.Result })));
    }

    private Page firstPage;

    private void startPage(Page page) => firstPage = page;

    /// <summary>
    /// The platform asks for the app's window once; the startup runs on its first activation. The
    /// window's lifecycle events are sent on as AppLifecycleMessage, the first activation's before
    /// the startup builds the pages that connect on an activation.
    /// </summary>
    protected override Window CreateWindow(IActivationState? activationState)
    {
        var window = new Window(firstPage);
        void send(AppLifecycleState state) => messenger.Send(new AppLifecycleMessage(state));
        window.Activated += (_, _) => send(AppLifecycleState.Activated);
        window.Deactivated += (_, _) => send(AppLifecycleState.Deactivated);
        window.Stopped += (_, _) => send(AppLifecycleState.Stopped);
        window.Resumed += (_, _) => send(AppLifecycleState.Resumed);
        window.Destroying += (_, _) => send(AppLifecycleState.Destroying);
        window.Activated += Window_Activated;
        return window;
    }

    /// <summary>
    /// The plain splash page runs no animations, so there is nothing to wait for.
    /// </summary>
    private Task WaitForAllSplashAnimationsToCompleteAsync() => Task.CompletedTask;

    private void setAppTheme()
    {
        var commonPreferences = new CommonPreferences(preferences);

        // The system theme setting wins; UseLightTheme is only read when UseSystemTheme is false.
        if (commonPreferences.UseSystemTheme)
            UserAppTheme = AppTheme.Unspecified;
        else
            UserAppTheme = commonPreferences.UseLightTheme ? AppTheme.Light : AppTheme.Dark;
    }

    /// <summary>
    /// Async void because it is an event handler; exceptions before the try block are not caught
    /// here.
    /// </summary>
    private async void Window_Activated(object sender, EventArgs e)
    {
        var window = sender as Window;
        // Unsubscribing first means a later activation, such as returning from background, does
        // not rerun startup navigation.
        if (window != null)
            window.Activated -= Window_Activated; // execute once

        // Runs before the bootstrapper task is awaited, so it must not depend on work that task
        // does.
        VehicleSpeedAlert.Initialize(serviceProvider, messenger);
        // The alerts watch the PID values from the start.
        serviceProvider.GetRequiredService<WelmeBex.AppCore.Alerts.IAlertMonitor>();

        // Ensure bootstrapper initialization completes
        // (Started at app construction for parallel execution, but we MUST wait before proceeding)
        var splashCompletionTime = await bootstrapperInitializationTask;
        // A log records the PIDs chosen on PID Values from the start (their user PIDs are loaded now).
        serviceProvider.GetRequiredService<WelmeBex.Utilities.IPIDMonitor>().Options.SelectedPids.AddRange(WelmeBex.Mvvm.ViewModels.Diagnostics.PidValuesConfiguration
            .LoadItems(serviceProvider.GetRequiredService<WelmeBex.Utilities.Services.IFilePathService>().PidValuesConfigurationFilePath).Select(item => item.PID));

        // IMPORTANT: Wait for ALL splash animations to complete before navigating to page
        // This eliminates any competition for the UI thread during page transition
        await WaitForAllSplashAnimationsToCompleteAsync();

        // Get the navigation handler before navigation - we'll trigger its work after delays
        var navigationHandler = serviceProvider.GetRequiredService<PostSplashNavigationHandler>();

        // Read redirect destination from Preferences and perform startup navigation
        var performStartupNavigationTask = launcherPageManager.PerformStartupNavigationAsync();

        // After redirect completes, turn GridPreviewOverlay invisible
        // This must happen on the UI thread to trigger property change notification
        await MainThread.InvokeOnMainThreadAsync(() =>
        {
            // If the sender was not a Window or its page is not MauiMainPage, the overlay step
            // does nothing.
            var mauiMainPage = window?.Page as MauiMainPage;
            mauiMainPage?._setOverlayInvisible();
        });

        // Perform navigation - OnAppearing will call _startPostSplashAnimations which awaits page render
        await performStartupNavigationTask;

        // Always let BannerSwitcher with GridPreviewOverlay's cross-fade complete before firing navigation handler
        // This delay gives the user time to see the stable dashboard/content being displayed before it's replaced with functional page work
        await Task.Delay(375);

        try
        {
            // now navigate away from this page
            await navigationHandler.OnSplashCompletedAsync();
        }
        catch (Exception ex)
        {
            // just don't let it blow up the app
            System.Diagnostics.Debug.WriteLine($"[App] Exception detail: {ex.GetType().Name}");
            // Wrapping gives the error service a message about the failed splash exit while
            // keeping the original exception as inner.
            var aggregateException = new AggregateException("OBDFusion failed to navigate away from the splash screen.", ex);
            Debug.WriteLine("AppShellViewModel : " + aggregateException.ToString());
            errorService.ShowError(aggregateException);
        }
    }
}
