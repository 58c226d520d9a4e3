using CommunityToolkit.Maui.Extensions;
using Microsoft.Extensions.DependencyInjection;
using OBDFusion.Pages.Trips;
using OBDFusion.Views;
using WelmeBex.AppCore.Interfaces;
using WelmeBex.AppCore.PIDs;
using WelmeBex.AppCore.Primitives;
using WelmeBex.AppCore.Services;
using WelmeBex.Core;
using WelmeBex.Mvvm.Core.Primitives;
using WelmeBex.Mvvm.ViewModels.Progress;
using WelmeBex.Mvvm.ViewModels.Settings;
using WelmeBex.Mvvm.ViewModels.Trips;
using WelmeBex.OBD2;
using WelmeBex.OBD2.Communications.Drivers.BluetoothLE;
using WelmeBex.OBD2.Enhanced;
using WelmeBex.Resources.General;
using WelmeBex.Utilities;
using WelmeBex.Utilities.TripManagement;
using Color = WelmeBex.Core.Graphics.Color;
using Vehicle = WelmeBex.Utilities.VehicleManagement.Vehicle;

namespace OBDFusion.Services;

/// <summary>
/// Dialogs on MAUI's alerts, action sheets and prompts of the page shown. A dialog whose page
/// is not in the app yet throws, for the caller's error handling. Progress shows as a popup.
/// </summary>
public sealed class DialogService(IServiceProvider serviceProvider) : IDialogService
{
    private int presentedDialogs;

    private ConnectionProgressView? connectionProgressView;

    private static Page CurrentPage
    {
        get
        {
            Page page = Application.Current!.Windows[0].Page!;
            page = page.Navigation.ModalStack.LastOrDefault() ?? page;
            return (page as NavigationPage)?.CurrentPage ?? page;
        }
    }

    public bool IsPresentingDialog => presentedDialogs > 0;

    public bool IsInPresentableState => Application.Current?.Windows.Count > 0;

    private async Task<T> presentAsync<T>(Func<Page, Task<T>> dialog)
    {
        Interlocked.Increment(ref presentedDialogs);
        try
        {
            return await MainThread.InvokeOnMainThreadAsync(() => dialog(CurrentPage));
        }
        finally
        {
            Interlocked.Decrement(ref presentedDialogs);
        }
    }

    /// <summary>
    /// Shows the view model's popup until the view model asks to close it.
    /// </summary>
    private async Task<TViewModel> presentPopupAsync<TViewModel>(TViewModel viewModel, Func<TViewModel, PopupView> createView) where TViewModel : ICloseableAsync
    {
        PopupView view = await MainThread.InvokeOnMainThreadAsync(() => createView(viewModel));
        viewModel.CloseRequested += (_, _) => MainThread.InvokeOnMainThreadAsync(view.CloseAsync);
        return await presentAsync(async page => { await page.ShowPopupAsync(view); return viewModel; });
    }

    public Task DisplayOKAlert(string title, string message, AlertPriority priority = AlertPriority.Normal) =>
        presentAsync(async page => { await page.DisplayAlertAsync(title, message, Strings.OKText); return true; });

    public Task DisplayCancelAlert(string title, string message) =>
        presentAsync(async page => { await page.DisplayAlertAsync(title, message, Strings.CancelText); return true; });

    /// <summary>
    /// The title and message on a popup with a Cancel button, which runs the cancel action and
    /// closes it; the popup stays up until then or until it is closed.
    /// </summary>
    public async Task<ICloseableMessageDialog> DisplayCancelableAlert(string title, string message, Action canceledAction) =>
        await showPopupAsync(new CancelableAlert(message, canceledAction), alert =>
        {
            var messageLabel = new Label();
            messageLabel.SetBinding(Label.TextProperty, nameof(CancelableAlert.Message));
            return new PopupView(alert)
            {
                Content = new VerticalStackLayout
                {
                    new Label { Text = title },
                    messageLabel,
                    new Microsoft.Maui.Controls.Button { Text = Strings.CancelText, Command = new Command(alert.Cancel) }
                }
            };
        });

    private sealed class CancelableAlert(string message, Action canceledAction) : WelmeBex.Mvvm.Core.ViewModels.ObservableViewModel, ICloseableMessageDialog
    {
        public string Message
        {
            get => message;
            private set => SetProperty(ref message, value);
        }

        public event AsyncEventHandler? CloseRequested;

        public Task CloseAsync() => CloseRequested?.Invoke(this, EventArgs.Empty) ?? Task.CompletedTask;

        public void SetMessage(string text) => Message = text;

        public void Cancel()
        {
            canceledAction?.Invoke();
            _ = CloseAsync();
        }
    }

    public Task<bool> DisplayOKCancelAlert(string title, string message) =>
        DisplayTwoButtonAlert(title, message, Strings.OKText, Strings.CancelText);

    public Task<bool> DisplayYesNoAlert(string title, string message, AlertPriority priority = AlertPriority.Normal) =>
        DisplayTwoButtonAlert(title, message, Strings.YesText, Strings.NoText, priority);

    public Task<bool> DisplayTwoButtonAlert(string title, string message, string positiveButtonText, string negativeButtonText, AlertPriority priority = AlertPriority.Normal) =>
        presentAsync(page => page.DisplayAlertAsync(title, message, positiveButtonText, negativeButtonText));

    /// <summary>
    /// An alert with the dialog's message and its action; once the user continues, the action
    /// runs only if the dialog allows it, else the user is told the features are locked.
    /// </summary>
    public async void PresentDialog(WelmeBex.Dashboards.Designer.WelmeBexDialogViewModel dialog)
    {
        var content = dialog.Content;
        if (!await DisplayTwoButtonAlert("Premium Gauge", content.Message, content.Action.Title, Strings.CancelText))
            return;

        if (!await dialog.ContinueAsync(serviceProvider.GetRequiredService<IVehicleManagementService>()))
            await DisplayOKAlert("Premium Gauge", "The premium gauges are not unlocked.");
    }

    /// <summary>
    /// The dialog presented is an alert, which closed as its button was tapped.
    /// </summary>
    public void DismissDialog()
    {
    }

    public Task DisplayDisconnectAlert(string title, string message, string doNotDisconnectButtonText) =>
        presentAsync(async page => { await page.DisplayAlertAsync(title, message, doNotDisconnectButtonText); return true; });

    public Task DisplayCommunicationErrorAlert(string errorMessage) => DisplayOKAlert(Strings.ErrorCaption, errorMessage);

    public async Task<ThreeButtonAlertResult> DisplayThreeButtonAlert(string title, string message, string positiveButtonText, string negativeButtonText, string neutralButtonText)
    {
        string choice = await presentAsync(page => page.DisplayActionSheetAsync($"{title}\n{message}", neutralButtonText, null, positiveButtonText, negativeButtonText));
        return choice == positiveButtonText ? ThreeButtonAlertResult.Positive : choice == negativeButtonText ? ThreeButtonAlertResult.Negative : ThreeButtonAlertResult.Neutral;
    }

    /// <summary>
    /// Shows the scan tool's connection messages, with a button that cancels the connection,
    /// until it is closed.
    /// </summary>
    public Task DisplayConnectionProgressDialog() => MainThread.InvokeOnMainThreadAsync(() =>
    {
        var viewModel = new ConnectionProgressViewModel(serviceProvider.GetRequiredService<ScanTool>(), serviceProvider.GetRequiredService<IErrorService>());
        var view = new ConnectionProgressView(viewModel);
        viewModel.CloseRequested += (sender, e) => MainThread.InvokeOnMainThreadAsync(view.CloseAsync);
        connectionProgressView = view;
        // The popup stays up while the connection runs: CloseConnectionProgressDialogAsync closes it.
        _ = CurrentPage.ShowPopupAsync(view);
    });

    public Task CloseConnectionProgressDialogAsync() =>
        (Interlocked.Exchange(ref connectionProgressView, null)?.BindingContext as ICloseableAsync)?.CloseAsync() ?? Task.CompletedTask;

    public async Task<IProgressView> DisplayProgressDialog(string statusMessage) =>
        await showPopupAsync(new ProgressViewModel(statusMessage, serviceProvider.GetRequiredService<IErrorService>()), viewModel => new ProgressView(viewModel));

    public async Task<IProgressBarView> DisplayProgressBarDialog(string title, string statusMessage, CancellationTokenSource cancellationTokenSource = null) =>
        await showPopupAsync(new ProgressBarViewModel(title, statusMessage, cancellationTokenSource ?? new CancellationTokenSource(), serviceProvider.GetRequiredService<IErrorService>()),
            viewModel => new ProgressBarView(viewModel));

    /// <summary>
    /// Shows the view model's popup over the page shown and returns at once; the popup stays up
    /// while the work runs, until the view model asks to close it.
    /// </summary>
    private static Task<T> showPopupAsync<T>(T viewModel, Func<T, PopupView> createView) where T : ICloseableAsync =>
        MainThread.InvokeOnMainThreadAsync(() =>
        {
            PopupView popup = createView(viewModel);
            viewModel.CloseRequested += (sender, e) => MainThread.InvokeOnMainThreadAsync(popup.CloseAsync);
            _ = CurrentPage.ShowPopupAsync(popup);
            return viewModel;
        });

    public async Task<SingleOptionItem> DisplaySingleOptionSelector(string title, IEnumerable<SingleOptionItem> options, SingleOptionSelectorDialogOptions dialogOptions = null)
    {
        List<SingleOptionItem> items = options.ToList();
        string choice = await presentAsync(page => page.DisplayActionSheetAsync(title, Strings.CancelText, null, items.Select(o => o.Name).ToArray()));
        return items.FirstOrDefault(o => o.Name == choice);
    }

    /// <summary>
    /// Each choice turns one option on or off, until Done.
    /// </summary>
    public async Task<MultipleOptionItem[]> DisplayMultipleOptionSelector<T>(string title, IList<T> options, MultipleOptionSelectorDialogOptions dialogOptions = null) where T : MultipleOptionItem
    {
        while (true)
        {
            string choice = await presentAsync(page => page.DisplayActionSheetAsync(title, Strings.DoneText, null,
                options.Select(o => (o.IsSelected ? "[x] " : "[ ] ") + o.Name).ToArray()));
            T option = options.FirstOrDefault(o => choice != null && choice[4..] == o.Name);
            if (option == null)
                return options.Where(o => o.IsSelected).ToArray();
            option.IsSelected = !option.IsSelected;
        }
    }

    public async Task<string> DisplayActionSheetAsync(string title, string? message, string cancel, params string[] buttons) =>
        await presentAsync(page => page.DisplayActionSheetAsync(message == null ? title : $"{title}\n{message}", cancel, null, buttons)) ?? cancel;

    public async Task<ActionSheetResult> DisplayActionSheet(string title, string cancel, string destruction, params string[] buttons)
    {
        string choice = await presentAsync(page => page.DisplayActionSheetAsync(title, cancel, destruction, buttons));
        return new ActionSheetResult
        {
            SelectedCancel = choice == null || choice == cancel,
            SelectedDestruction = destruction != null && choice == destruction,
            SelectedButtonIndex = Array.IndexOf(buttons, choice),
            SelectedValue = choice == cancel ? null : choice
        };
    }

    /// <summary>
    /// The permissions are those that the adapter chosen needs and that aren't granted, as the scan
    /// tool's helper lists them (a Bluetooth adapter needs the Bluetooth permission).
    /// </summary>
    public async Task<(bool, ScannerPermissions)?> HandleScannerPermissionsAsync(ScanTool scanTool)
    {
        var required = await serviceProvider.GetRequiredService<IScanToolHelperService>().GetPermissionsRequiredToConnectAsync();
        return required.Count == 0 ? (true, ScannerPermissions.Granted)
            : required.All(permission => permission.Status is PermissionResult.Denied or PermissionResult.Unknown) ? (false, ScannerPermissions.NeedsPrompting)
            : (false, ScannerPermissions.Denied);
    }

    /// <summary>
    /// The user is asked for the Bluetooth permission; not when no page can show the question.
    /// </summary>
    public async Task<(bool?, ScannerPermissions)> RequestScannerPermissionsAsync(INavigationService navigationService, ScanTool scanTool)
    {
        if (!IsInPresentableState)
            return (null, ScannerPermissions.NeedsPrompting);

        return await serviceProvider.GetRequiredService<IPermissionService>().CheckAndRequestBluetoothPermission() == PermissionResult.Granted
            ? (true, ScannerPermissions.Granted) : (false, ScannerPermissions.NeedsPrompting);
    }

    /// <summary>
    /// A page change runs on the main thread: once it has done what it was given, the page is shown.
    /// </summary>
    public Task WaitForPageChangeAsync() => MainThread.InvokeOnMainThreadAsync(() => { });

    public Task DisplayAlertAsync(string title, string message, string buttonText) =>
        presentAsync(async page => { await page.DisplayAlertAsync(title, message, buttonText); return true; });

    public Task<SingleOptionItem> DisplayPromptSingleOptionSinglePageAsync(string title, SingleOptionItem[] options) => DisplaySingleOptionSelector(title, options);

    public Task<MultipleOptionItem[]> DisplayPromptMultipleOptionSinglePageAsync(string title, bool allowSelectAll, bool allowCancel, MultipleOptionItem[] options) =>
        DisplayMultipleOptionSelector(title, options);

    /// <summary>
    /// The task's progress is not drawn; the view only carries its progress and cancellation.
    /// </summary>
    public Task<IProgressTaskView> DisplayProgressAsync(bool showTask = false, bool autoDismiss = true, string title = null, int maxProgress = 1) =>
        Task.FromResult<IProgressTaskView>(new ProgressTaskView());

    private sealed class ProgressTaskView : IProgressTaskView
    {
        public IProgress<double> Progress { get; } = new Progress<double>();

        public CancellationTokenSource CancellationTokenSource { get; } = new();

        public Task DismissAsync() => Task.CompletedTask;
    }

    /// <summary>
    /// The text entered is given by the button titled cancelButtonTitle (else OK); the other button
    /// runs the cancel action, titled acceptText, where one is given with that title, and else
    /// (cancelText) gives null.
    /// </summary>
    public async Task<object> DisplayPromptStringAsync(string message, string acceptText, string cancelText, string initialValue, string cancelButtonTitle = null,
        Func<object, Task<CancelActionResult>> onPreCancel = null, Func<object, object> onCancelActionInOtherThread = null)
    {
        bool offersCancelAction = onPreCancel != null && cancelButtonTitle != null;
        string text = await presentAsync(page => page.DisplayPromptAsync(string.Empty, message, cancelButtonTitle ?? Strings.OKText, offersCancelAction ? acceptText : cancelText, initialValue: initialValue));
        if (text != null || !offersCancelAction)
            return text;

        CancelActionResult result = await onPreCancel(null);
        result.Value = await Task.Run(() => onCancelActionInOtherThread?.Invoke(result));
        return new CancelInputActionResult { CancelActionResult = result };
    }

    public Task<string> DisplayPromptAsync(string title, string message, string initialValue = null) =>
        presentAsync(page => page.DisplayPromptAsync(title, message, initialValue: initialValue));

    public Task DisplayToast(string message) => DisplayOKAlert(string.Empty, message);

    public Task DisplaySnackbar(string message, TimeSpan? duration = null) => DisplayOKAlert(string.Empty, message);

    /// <summary>
    /// One choice per network of the diagnostic, and a network scan where it supports one.
    /// </summary>
    public async Task<EnhancedNetworkSelectionResult> DisplayEnhancedNetworkSelectorAsync(Vehicle vehicle, EnhancedDiagnostic diagnostic)
    {
        List<string> choices = diagnostic.Networks.Select(n => n.GroupingCode).ToList();
        if (diagnostic.SupportsModuleNetworkScan)
            choices.Add(Strings.PerformingNetworkScanText);
        string choice = await presentAsync(page => page.DisplayActionSheetAsync(Strings.SelectANetworkText, Strings.CancelText, null, choices.ToArray()));
        return new EnhancedNetworkSelectionResult
        {
            UserCanceled = choice == null || choice == Strings.CancelText,
            ShouldPerformNetworkScan = choice == Strings.PerformingNetworkScanText,
            SelectedNetwork = diagnostic.Networks.FirstOrDefault(n => n.GroupingCode == choice)
        };
    }

    public Task DisplayFileShareDialog(string title, string filePath) =>
        Share.Default.RequestAsync(new ShareFileRequest(title, new ShareFile(filePath)));

    /// <summary>
    /// MAUI's file picker, offering every file; null when none is picked.
    /// </summary>
    public async Task<IFileResult> DisplaySingleFilePicker(string title, PickerFileType fileType) =>
        await presentAsync(page => Microsoft.Maui.Storage.FilePicker.Default.PickAsync(new Microsoft.Maui.Storage.PickOptions { PickerTitle = title })) is { } file ? new PickedFile(file.FileName, file.FullPath) : null;

    private sealed record PickedFile(string FileName, string FullPath) : IFileResult;

    /// <summary>
    /// The vehicle's PIDs on an action sheet: one chosen, or each choice turning one on or off until Done.
    /// </summary>
    public async Task<ILoggableItemSelectionResult> DisplayLoggableItemSelector(bool isSingleSelection, LoggableItemSelectionOptions options, Func<LoggableItem, bool> isItemSelected)
    {
        var scanTool = serviceProvider.GetRequiredService<ScanTool>();
        var selector = LoggableItemSelectorProvider.Create(isSingleSelection, scanTool.PIDs, scanTool.UnitSystemProvider.UnitSystem, isItemSelected);
        var categories = selector.BindableCategories.OfType<LoggableItemCategory>().ToList();
        while (true)
        {
            var items = categories.SelectMany(c => c.DisplayItems.Select(o => (Category: c, Option: o))).ToList();
            string choice = await presentAsync(page => page.DisplayActionSheetAsync(string.Join(", ", categories.Select(c => c.Name)), isSingleSelection ? Strings.CancelText : Strings.DoneText, null,
                items.Select(i => isSingleSelection ? i.Option.Name : (i.Option.IsSelected ? "[x] " : "[ ] ") + i.Option.Name).ToArray()));
            var (category, option) = items.FirstOrDefault(i => choice != null && (isSingleSelection ? choice : choice[4..]) == i.Option.Name);
            if (isSingleSelection && option != null)
                category.SelectedOption = option;
            else if (option != null)
                option.IsSelected = !option.IsSelected;
            if (isSingleSelection || option == null)
            {
                selector.ShouldApplyChanges = option != null || !isSingleSelection;
                return selector;
            }
        }
    }

    /// <summary>
    /// Shows the colour picker until OK (the colour picked) or Cancel (null).
    /// </summary>
    public async Task<Color?> DisplayColorPicker(Color initialColor)
    {
        var viewModel = ActivatorUtilities.CreateInstance<WelmeBex.Mvvm.ViewModels.Color.ColorPickerViewModel>(serviceProvider, initialColor);
        var closed = new TaskCompletionSource();
        viewModel.CloseRequested += (sender, e) =>
        {
            closed.TrySetResult();
            return MainThread.InvokeOnMainThreadAsync(() => CurrentPage.Navigation.PopModalAsync());
        };
        await presentAsync(async page =>
        {
            var picker = ActivatorUtilities.CreateInstance<OBDFusion.Pages.Common.ColorPickerPage>(serviceProvider, viewModel);
            picker.BindingContext = viewModel;
            await page.Navigation.PushModalAsync(picker);
            return true;
        });
        await closed.Task;
        return viewModel.IsCanceled ? null : viewModel.Color;
    }

    /// <summary>
    /// Lists the Bluetooth devices in range and pairs with the one picked; true once paired.
    /// </summary>
    public async Task<bool> DisplayBluetoothPairingSelectorAsync()
    {
        var viewModel = ActivatorUtilities.CreateInstance<OBDFusion.Common.BluetoothPairingSelectorViewModel>(serviceProvider);
        await viewModel.DiscoverAsync();
        viewModel.SelectedDevice = await DisplaySingleOptionSelector(Strings.PairText, viewModel.Devices);
        await (viewModel.SelectedDevice is null ? viewModel.CancelCommand : viewModel.PairCommand).ExecuteAsync(null);
        return viewModel.IsPaired;
    }

    /// <summary>
    /// Scans for Bluetooth LE adapters until one is picked (OK) or the selector is cancelled
    /// (null).
    /// </summary>
    public async Task<IDiscoveredBleDevice> DisplayBluetoothLEDeviceSelectorAsync()
    {
        var viewModel = ActivatorUtilities.CreateInstance<BluetoothLEDeviceSelectorViewModel>(serviceProvider);
        var closed = new TaskCompletionSource();
        viewModel.CloseRequested += (sender, e) =>
        {
            closed.TrySetResult();
            return MainThread.InvokeOnMainThreadAsync(() => CurrentPage.Navigation.PopModalAsync());
        };
        await presentAsync(async page =>
        {
            await page.Navigation.PushModalAsync(ActivatorUtilities.CreateInstance<OBDFusion.Pages.Common.BluetoothLEDeviceSelectorPage>(serviceProvider, viewModel));
            return true;
        });
        await closed.Task;
        return viewModel.SelectedDevice;
    }

    public Task RequestUserReviewAsync() => Plugin.StoreReview.CrossStoreReview.Current.RequestReview(false);

    public Task OpenBrowserAsync(Uri uri) => Browser.Default.OpenAsync(uri);

    public async Task<Vehicle> DisplayVehicleSelectorAsync(IList<Vehicle> vehicles, Vehicle activeVehicle, bool requireVehicleSelection = false)
    {
        string choice = await presentAsync(page => page.DisplayActionSheetAsync(Strings.SelectVehicleText, requireVehicleSelection ? null : Strings.CancelText, null,
            vehicles.Select(v => v.Description).ToArray()));
        return vehicles.FirstOrDefault(v => v.Description == choice) ?? (requireVehicleSelection ? activeVehicle : null);
    }

    /// <summary>
    /// The contact support page, modal until its OK or Cancel; null when cancelled.
    /// </summary>
    public async Task<ContactSupportInformation> DisplayContactSupportInformationPromptAsync()
    {
        var viewModel = ActivatorUtilities.CreateInstance<WelmeBex.Mvvm.ViewModels.Support.ContactSupportInformationViewModel>(serviceProvider);
        await presentModalAsync<OBDFusion.Pages.Common.ContactSupportInformationPage>(viewModel);
        return viewModel.IsCanceled ? null : viewModel.Information;
    }

    /// <summary>
    /// The view model's page, modal until the view model asks to close it: a vehicle's tests' editor.
    /// </summary>
    public Task ShowViewAsync(ICloseableAsync viewModel, bool isModal) => viewModel switch
    {
        WelmeBex.Mvvm.ViewModels.Performance.TestContainerViewModel => presentModalAsync<Pages.Performance.TestContainerPage>(viewModel),
        _ => throw new NotSupportedException($"No page shows {viewModel.GetType().Name}.")
    };

    /// <summary>
    /// The view model's page, modal until the view model asks to close it.
    /// </summary>
    private async Task presentModalAsync<TPage>(ICloseableAsync viewModel) where TPage : Page
    {
        var closed = new TaskCompletionSource();
        viewModel.CloseRequested += async (_, _) =>
        {
            await MainThread.InvokeOnMainThreadAsync(() => CurrentPage.Navigation.PopModalAsync());
            closed.TrySetResult();
        };
        await presentAsync(async page =>
        {
            await page.Navigation.PushModalAsync(ActivatorUtilities.CreateInstance<TPage>(serviceProvider, viewModel));
            return true;
        });
        await closed.Task;
    }

    /// <summary>
    /// The tag selector page, modal until a tag is picked, OK or Cancel; null when cancelled.
    /// </summary>
    public async Task<TripTag> DisplayTripTagSelectorAsync(TripTag selectedTag = null)
    {
        var viewModel = new TripTagSelectorViewModel(serviceProvider.GetRequiredService<IErrorService>(), selectedTag);
        await presentModalAsync<TripTagSelectorPage>(viewModel);
        viewModel.TearDown();
        return viewModel.IsCanceled ? null : viewModel.SelectedTag;
    }

    /// <summary>
    /// True when the filter was changed, false when the popup was cancelled.
    /// </summary>
    public async Task<bool> DisplayTripFilterConfigurationAsync(TripFilter tripFilter) =>
        !(await presentPopupAsync(ActivatorUtilities.CreateInstance<TripFilterViewModel>(serviceProvider, tripFilter), viewModel => new TripFilterView(viewModel))).IsCanceled;

    public Task DisplayTripEventSelectionAsync(TripEventType[] allEventTypes, HashSet<TripEventType> eventTypesFilter) =>
        presentPopupAsync(new TripEventSelectionViewModel(allEventTypes, eventTypesFilter), viewModel => new TripEventSelectionView(viewModel));
}
