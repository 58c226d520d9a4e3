/*
 * Presents one in-app product for purchase and keeps its buy button's state and label in step with
 * the purchase service's download and verification events. SetInAppProduct must run before any
 * product property is read, because each one reads productViewModel, which stays null until then.
 * That call sets the first button state and then attaches the service event handlers. Most button
 * writes are queued through mainThreadService. The BuyButtonState setter re-queries the Buy
 * command, so Buy is enabled only while the state is Ready.
 */
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using CommunityToolkit.Mvvm.Input;
using WelmeBex.AppCore.Interfaces;
using WelmeBex.AppCore.Services;
using WelmeBex.InAppPurchasing;
using WelmeBex.Mvvm.Core.ViewModels;
using WelmeBex.Resources;
using WelmeBex.Utilities;
using Strings = WelmeBex.Resources.General.Strings;

namespace WelmeBex.Mvvm.ViewModels.Settings.Extras;

/// <summary>
/// The ViewModel for our item purchase
/// </summary>
public partial class ExtrasProductViewModel : ObservableViewModel, ILifecycleResponder
{
    private readonly IInAppPurchaseService inAppPurchaseService;
    private readonly INavigationService navigationService;
    private readonly IDialogService dialogService;
    private readonly IErrorService errorService;
    /// <summary>
    /// The button's state and text writes are queued through this service onto the main thread.
    /// </summary>
    private readonly IMainThreadService mainThreadService;

    /// <summary>
    /// The product on show; it is null until SetInAppProduct assigns it.
    /// </summary>
    private IInAppProductViewModel productViewModel;
    private string buyButtonText;
    private BuyButtonState buyButtonState;

    /// <summary>
    /// The commands constructor
    /// </summary>
    public ExtrasProductViewModel(
        IInAppPurchaseService inAppPurchaseService,
        INavigationService navigationService,
        IDialogService dialogService,
        IErrorService errorService,
        IMainThreadService mainThreadService)
    {
        this.inAppPurchaseService = inAppPurchaseService;
        this.navigationService = navigationService;
        this.dialogService = dialogService;
        this.errorService = errorService;
        this.mainThreadService = mainThreadService;
    }

    /// <inheritdoc/>
    public string ProductTitle => productViewModel.Title;

    /// <inheritdoc/>
    public string ProductDescription => productViewModel.Description;

    /// <inheritdoc/>
    public bool HasCurrentContentVersion => !string.IsNullOrEmpty(productViewModel.CurrentContentVersion);

    /// <inheritdoc/>
    public string CurrentContentVersion => productViewModel.CurrentContentVersion;

    /// <inheritdoc/>
    public string AvailableContentVersion => productViewModel.DownloadContentVersion;

    /// <inheritdoc/>
    public bool ShowAvailableContentVersion => productViewModel.WasPurchasedAndNewContentDownloadIsAvailable;

    /// <summary>
    /// Gets the buy button text
    /// </summary>
    public string BuyButtonText
    {
        get => buyButtonText;
        private set => SetProperty(ref buyButtonText, value);
    }

    /// <summary>
    /// Gets the state of the buy button
    /// </summary>
    public BuyButtonState BuyButtonState
    {
        get => buyButtonState;
        private set
        {
            // The buy command's CanExecute follows the state.
            if (SetProperty(ref buyButtonState, value))
            {
                // SetProperty returns true only when the value really changed, so the command is
                // re-queried only on actual state transitions.
                BuyCommand.NotifyCanExecuteChanged();
            }
        }
    }

    /// <summary>
    /// Only Ready enables Buy. None (cleared) and Blocked (pending purchase or download in
    /// progress) leave it disabled.
    /// </summary>
    private bool CanExecuteBuyButton => BuyButtonState switch
    {
        BuyButtonState.Ready => true,
        _ => false,
    };

    /// <summary>
    /// The label of a product ready to buy: its price, or "Purchased" once bought.
    /// </summary>
    private string PurchaseToggleLabel => productViewModel.WasPurchased ? Strings.PurchasedText : productViewModel.FormattedPrice;

    /// <inheritdoc cref="ExtrasProductViewModel"/>
    public bool CanDisplayAllSupportedVehicles => productViewModel.SupportedVehicles?.Count > 0;

    /// <summary>
    /// AllowConcurrentExecutions = false keeps a second tap from starting another purchase while
    /// the first is still running. A purchase that the store neither completes nor holds as
    /// pending is told to the user.
    /// </summary>
    [RelayCommand(CanExecute = nameof(CanExecuteBuyButton), AllowConcurrentExecutions = false, FlowExceptionsToTaskScheduler = true)]
    private async Task BuyAsync()
    {
        // Two flags decide the outcome: a completed or pending purchase ends quietly, and a result
        // with both flags false shows the error alert.
        PurchaseProductResult result = await inAppPurchaseService.PurchaseProductAsync(productViewModel);
        if (!result.IsPurchaseCompleted && !result.IsPending)
        {
            await dialogService.DisplayOKAlert(Strings.PurchaseErrorText, Strings.ErrorOccuredCompletingPurchaseText);
        }
    }

    /// <inheritdoc/>
    public void SetInAppProduct(IInAppProductViewModel product)
    {
        // The product is assigned first, because determineButtonState and every handler below read
        // it.
        productViewModel = product;

        // figure out the states
        determineButtonState();

        // handle events
        inAppPurchaseService.ProductContentDownloadStarted += InAppPurchaseService_ProductContentDownloadStarted;
        // These handlers read productViewModel, so they are attached only after it has been set.
        inAppPurchaseService.ProductContentDownloadUpdated += InAppPurchaseService_ProductContentDownloadUpdated;
        inAppPurchaseService.ProductContentDownloadFailed += InAppPurchaseService_ProductContentDownloadFailed;
        inAppPurchaseService.VerifyingPurchases += InAppPurchaseService_VerifyingPurchases;
    }

    /// <summary>
    /// The pending-purchase check runs on the calling thread, and only the property writes are
    /// queued. A clear is queued first, then the final state. For example, an identifier among the
    /// pending names gives Blocked with the pending text; any other gives Ready with the price or
    /// the purchased label.
    /// </summary>
    private void determineButtonState()
    {
        // clear the button state
        mainThreadService.BeginInvokeOnMainThread(() =>
        {
            BuyButtonState = BuyButtonState.None;
            BuyButtonText = string.Empty;
        });

        // determine button state
        if (inAppPurchaseService.GetPendingPurchaseProductNames().Contains(productViewModel.ProductIdentifier))
        {
            // A product that is still pending stays Blocked, so Buy cannot start a second purchase
            // for it.
            mainThreadService.BeginInvokeOnMainThread(() =>
            {
                BuyButtonState = BuyButtonState.Blocked;
                BuyButtonText = Strings.PendingPurchaseText;
            });
        }
        else
        {
            mainThreadService.BeginInvokeOnMainThread(() =>
            {
                BuyButtonState = BuyButtonState.Ready;
                // PurchaseToggleLabel is evaluated when the queued action runs, not when it is
                // queued, so it reflects WasPurchased at that moment.
                BuyButtonText = PurchaseToggleLabel;
            });
        }
    }

    /// <summary>
    /// On each progress update the button is Blocked and its text shows the download's formatted
    /// status.
    /// </summary>
    private void InAppPurchaseService_ProductContentDownloadUpdated(object sender, InAppPurchaseDownloadEventArgs e)
    {
        // download started, set button state and label
        mainThreadService.BeginInvokeOnMainThread(() =>
        {
            BuyButtonState = BuyButtonState.Blocked;
            BuyButtonText = e.DownloadInfo.FormattedDownloadStatusString;
        });

        // Downloaded content can change the current version, so its bindings are refreshed. These
        // notices are raised directly on the calling thread and are not queued.
        OnPropertyChanged(nameof(HasCurrentContentVersion));
        OnPropertyChanged(nameof(CurrentContentVersion));
    }

    /// <summary>
    /// This reacts only when the failed download lists this product's identifier. It then clears
    /// the button directly, without queuing, and shows the error's message.
    /// </summary>
    private async void InAppPurchaseService_ProductContentDownloadFailed(object sender, InAppPurchaseDownloadFailedEventArgs e)
    {
        if (e.DownloadInfo.ProductIdentifiers.Contains(productViewModel.ProductIdentifier))
        {
            // set button state
            BuyButtonState = BuyButtonState.None;
            BuyButtonText = string.Empty;

            // alert the user
            await dialogService.DisplayOKAlert(Strings.DownloadErrorTitleText, e.Error.Message);
        }
    }

    /// <summary>
    /// A started download re-runs the full check, so the result is Blocked or Ready depending on
    /// the pending purchases.
    /// </summary>
    private void InAppPurchaseService_ProductContentDownloadStarted(object sender, InAppPurchaseDownloadEventArgs e) => determineButtonState();

    /// <summary>
    /// The button is cleared while purchases are checked. Ready is restored, with an alert to try
    /// again, only when this product's verification failed; otherwise this handler leaves the
    /// button cleared.
    /// </summary>
    private async void InAppPurchaseService_VerifyingPurchases(object sender, VerifyingPurchasesEventArgs e)
    {
        // clear button state
        mainThreadService.BeginInvokeOnMainThread(() =>
        {
            BuyButtonState = BuyButtonState.None;
            BuyButtonText = string.Empty;
        });

        // display the results
        if (productViewModel.DidPurchaseVerifyFail)
        {
            mainThreadService.BeginInvokeOnMainThread(() =>
            {
                BuyButtonState = BuyButtonState.Ready;
                BuyButtonText = PurchaseToggleLabel;
            });
            // allow to try again
            await dialogService.DisplayOKAlert(Strings.ProblemVerifyingPurchasesText, Strings.ProblemVerifyingPurchasePleaseTryAgainLaterMessageText);
        }
    }

    /// <summary>
    /// No page lifecycle step needs work here, so each of these returns an already completed task.
    /// </summary>
    public Task OnPageAppearingAsync() => Task.CompletedTask;

    public Task OnPageDisappearingAsync() => Task.CompletedTask;

    public Task OnPageLoadedAsync() => Task.CompletedTask;

    public Task OnPageUnloadedAsync() => Task.CompletedTask;

    /// <summary>
    /// CanDisplayAllSupportedVehicles is true only when the product's supported-vehicle list has at
    /// least one entry.
    /// </summary>
    [RelayCommand(FlowExceptionsToTaskScheduler = true)]
    private async Task DisplayAllSupportedVehiclesAsync()
    {
        // The vehicles are shown one a line under the title "Vehicles".
        await dialogService.DisplayOKAlert("Vehicles", string.Join(Environment.NewLine, productViewModel.SupportedVehicles));
    }
}
