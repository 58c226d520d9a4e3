using System.Runtime.InteropServices;
using System.Threading.Tasks;
using CommunityToolkit.Mvvm.Input;
using WelmeBex.AppCore.Interfaces;
using WelmeBex.AppCore.Services;
using WelmeBex.InAppPurchasing;
using WelmeBex.Mvvm.Core.ViewModels;
using WelmeBex.Utilities;

namespace WelmeBex.Mvvm.ViewModels.Settings.Extras;

/// <summary>
/// The ViewModel for our item purchase
/// </summary>
public partial class ExtrasProductViewModel : ObservableViewModel, ILifecycleResponder
{
    /// <summary>
    /// The four download and verification handlers are attached to this service in SetInAppProduct
    /// and are never detached in the code here, so each call adds another set of handlers.
    /// </summary>
    private readonly IInAppPurchaseService inAppPurchaseService;
    private readonly INavigationService navigationService;
    private readonly IDialogService dialogService;
    private readonly IErrorService errorService;
    private readonly IMainThreadService mainThreadService;

    /// <summary>
    /// Stays null until SetInAppProduct runs, and every product property reads through it, so
    /// bindings must not evaluate before that call.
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
    public bool HasCurrentContentVersion => productViewModel.HasCurrentContentVersion;

    /// <inheritdoc/>
    public string CurrentContentVersion => productViewModel.CurrentContentVersion;

    /// <inheritdoc/>
    public string AvailableContentVersion => productViewModel.AvailableContentVersion;

    /// <inheritdoc/>
    public bool ShowAvailableContentVersion => productViewModel.ShowAvailableContentVersion;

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
        private set => SetProperty(ref buyButtonState, value);
    }

    /// <summary>
    /// Only Ready enables the buy command, so None and Blocked both disable it.
    /// </summary>
    private bool CanExecuteBuyButton => BuyButtonState switch
    {
        BuyButtonState.Ready => true,
        _ => false,
    };

    /// <inheritdoc cref="ExtrasProductViewModel"/>
    public bool CanDisplayAllSupportedVehicles => productViewModel.CanDisplayAllSupportedVehicles;

    /// <summary>
    /// AllowConcurrentExecutions = false keeps a second tap from starting another purchase while
    /// the first is still running.
    /// </summary>
    [RelayCommand(CanExecute = nameof(CanExecuteBuyButton), AllowConcurrentExecutions = false, FlowExceptionsToTaskScheduler = true, IncludeCancelCommand = false)]
    private Task BuyAsync()
        => inAppPurchaseService.PurchaseProductAsync(productViewModel.ProductIdentifier);

    /// <inheritdoc/>
    public void SetInAppProduct(IInAppProductViewModel product)
    {
        // Must be set before determineButtonState, which reads the pending-activation flag and
        // labels from this product.
        productViewModel = product;

        // figure out the states
        determineButtonState();

        // handle events
        inAppPurchaseService.ProductContentDownloadStarted += InAppPurchaseService_ProductContentDownloadStarted;
        inAppPurchaseService.ProductContentDownloadUpdated += InAppPurchaseService_ProductContentDownloadUpdated;
        inAppPurchaseService.ProductContentDownloadFailed += InAppPurchaseService_ProductContentDownloadFailed;
        inAppPurchaseService.VerifyingPurchases += InAppPurchaseService_VerifyingPurchases;
    }

    /// <summary>
    /// The reset and the final state are queued as separate main-thread callbacks that run in
    /// order, so the button always ends on Blocked or Ready.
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
        if (productViewModel.IsPendingActivation)
        {
            mainThreadService.BeginInvokeOnMainThread(() =>
            {
                BuyButtonState = BuyButtonState.Blocked;
                BuyButtonText = productViewModel.PendingActivationLabel;
            });
        }
        else
        {
            mainThreadService.BeginInvokeOnMainThread(() =>
            {
                BuyButtonState = BuyButtonState.Ready;
                BuyButtonText = productViewModel.PurchaseToggleLabel;
            });
        }
    }

    /// <summary>
    /// This fires for every product's download and does not check e.ItemIdentifier, so another
    /// product's progress also blocks this button and shows that product's label.
    /// </summary>
    private void InAppPurchaseService_ProductContentDownloadUpdated(object sender, InAppPurchaseDownloadEventArgs e)
    {
        // download started, set button state and label
        mainThreadService.BeginInvokeOnMainThread(() =>
        {
            BuyButtonState = BuyButtonState.Blocked;
            BuyButtonText = e.ButtonLabel;
        });

        // Raised on the calling thread, not inside the main-thread callback above, so the version
        // text refreshes as each progress update arrives.
        OnPropertyChanged(nameof(HasCurrentContentVersion));
        OnPropertyChanged(nameof(CurrentContentVersion));
    }

    /// <summary>
    /// async void so the alert can be awaited inside an event handler. An exception thrown after
    /// the await goes to the synchronization context and cannot reach the caller.
    /// </summary>
    private async void InAppPurchaseService_ProductContentDownloadFailed(object sender, InAppPurchaseDownloadFailedEventArgs e)
    {
        // Only failures for this product change the button. Unlike the other handlers, this one
        // sets state directly, without the main-thread service.
        if (productViewModel.UniqueIdentifier == e.ItemIdentifier)
        {
            // set button state
            BuyButtonState = BuyButtonState.None;
            BuyButtonText = string.Empty;

            // alert the user
            await dialogService.AlertAsync(Strings.DialogService.Alert.Title_AlertDialog,
                string.Format(Strings.InAppPurchaseService.Reason_ContentDownloadFailed, e.LocalizedReason));
        }
    }

    /// <summary>
    /// A new download recomputes the state from the product, so a pending activation shows as
    /// Blocked.
    /// </summary>
    private void InAppPurchaseService_ProductContentDownloadStarted(object sender, InAppPurchaseDownloadEventArgs e) => determineButtonState();

    /// <summary>
    /// Only Invalid and Error re-enable buying. For any other result the button stays cleared, with
    /// state None and empty text.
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
        if (e.VerificationResult == InAppPurchaseVerificationResult.Invalid)
        {
            mainThreadService.BeginInvokeOnMainThread(() =>
            {
                BuyButtonState = BuyButtonState.Ready;
                BuyButtonText = productViewModel.PurchaseToggleLabel;
            });
            // allow to try again
            await dialogService.AlertAsync(Strings.InAppPurchaseService.Verification_Error_Title_Invalid, Strings.InAppPurchaseService.Verification_Error_Content_Invalid);
        }
        else if (e.VerificationResult == InAppPurchaseVerificationResult.Error)
        {
            mainThreadService.BeginInvokeOnMainThread(() =>
            {
                BuyButtonState = BuyButtonState.Ready;
                BuyButtonText = productViewModel.PurchaseToggleLabel;
            });
            // The alert is awaited after the button is restored, so the user can retry even while
            // the error is still showing.
            await errorService.NotifyErrorAsync(e.Error);
        }
    }

    [RelayCommand(FlowExceptionsToTaskScheduler = true)]
    private async Task DisplayAllSupportedVehiclesAsync()
    {
        // navigate to the table
        var result = await productViewModel.GetSupportedVehiclesTableAsync();

        // only navigate if we have a table
        if (result.Status == ResultStatus.Ok)
        {
            // navigate to the supported vehicles page
            object[] parameters = new object[]
            {
                "Vehicles",
                result.Payload
            };

            // The table page gets a title string followed by the table payload, in that order.
            await navigationService.NavigateAsync(NavigationRoutes.TableView, parameters);
        }
        else if (result.Status == ResultStatus.Error)
        {
            // handle error
            await errorService.NotifyErrorAsync(result.Reason);
        }
    }
}
