using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using CommunityToolkit.Mvvm.Input;
using WelmeBex.AppCore.Interfaces;
using WelmeBex.AppCore.Services;
using WelmeBex.Core;
using WelmeBex.InAppPurchasing;
using WelmeBex.Resources;
using WelmeBex.Resources.Strings;
using WelmeBex.Mvvm.Core.ViewModels;
using WelmeBex.OBD2;
using Permissions = WelmeBex.AppCore.Services.ScannerPermissions;
using MainThread = Microsoft.Maui.ApplicationModel.MainThread;

namespace WelmeBex.Mvvm.ViewModels.Settings.Extras
{
    public partial class ExtrasCategoryViewModel 
        : ObservableViewModel, ILifecycleResponder, IEmptyProgressView
    {
        #region Fields

        InAppProductCategoryViewModel categoryViewModel;
        readonly IInAppPurchaseService inAppPurchaseService;
        readonly ScanTool scanTool; 
        readonly INavigationService navigationService;
        readonly INetworkConnectivityService networkConnectivityService;
        readonly IDialogService dialogService;
        readonly IErrorService errorService;
        string productIdentifierToDisplayOnOpen;
        CancellationTokenSource loadProductsCancellationTokenSource;
        bool isFirstTimeAppearing;
        bool isPageActive;
        List<ExtrasProduct> products;
        bool isInProgress;
        string emptyText;

        /// <summary>
        /// The product that signing in to an account gives.
        /// </summary>
        public const string signInProductId = "00001";

        #endregion

        #region Constructors

        public ExtrasCategoryViewModel(IInAppPurchaseService inAppPurchaseService, ScanTool scanTool,
                                       INavigationService navigationService, 
                                       INetworkConnectivityService networkConnectivityService,
                                       IDialogService dialogService,
                                       IErrorService errorService)
        {
            this.scanTool = scanTool;
            this.inAppPurchaseService = inAppPurchaseService;
            this.navigationService = navigationService;
            this.networkConnectivityService = networkConnectivityService;
            this.dialogService = dialogService;
            this.errorService = errorService;

            this.inAppPurchaseService.ProductContentDownloadUpdated += InAppPurchaseService_ProductContentDownloadUpdated;
            this.inAppPurchaseService.ProductContentDownloadFailed += InAppPurchaseService_ProductContentDownloadFailed;
        }

        #endregion

        #region Properties

        public string Title => categoryViewModel?.Name;

        public List<ExtrasProduct> Products
        {
            get => products;

            private set
            {
                if(SetProperty(ref products, value))
                {
                    OnPropertyChanged(nameof(IsEmpty));
                }
            }
        }

        public bool IsInProgress
        {
            get => isInProgress;

            private set => SetProperty(ref isInProgress, value);
        }

        public string ProgressText => AppResources.LoadingLabel;

        public bool IsEmpty => Products == null || Products.Count == 0;

        public string EmptyText 
        { 
            get => emptyText;
            
            private set => SetProperty(ref emptyText, value); 
        }

        /// <summary>
        /// Hands the products, once loaded, to the view, which lays out a group's features.
        /// </summary>
        public Action<ExtrasCategoryViewModel, List<ExtrasProduct>> LoadCategoryWithFeatures { get; set; }

        #endregion

        #region Command Methods

        [RelayCommand]
        async Task ProductSelectedAsync(ExtrasProduct product)
        {
            if (product != null && !IsInProgress)
            {
                await navigationService.Settings.OpenExtrasProductPageAsync(product.Product);
            }
        }

        [RelayCommand]
        async Task DownloadProductAsync(ExtrasProduct product)
        {
            if (product == null || IsInProgress)
            {
                return;
            }

            if(product.WasPurchased == false)
            {
            #if !PHONE
                bool result = 
                    await dialogService.DisplayTwoButtonAlert(AppResources.Download,
                                            AppResources.DownloadNotPurchasedMessage, 
                                            AppResources.PurchaseButton,
                                            AppResources.CancelText);

                if(!result)
                {
                    return;
                }

                await ProductSelectedAsync(product);
            #else
                await dialogService.DisplayOKAlert(AppResources.Download,
                                        AppResources.DownloadNotPurchasedMessage);
            #endif
                return;
            }

            switch(product.DownloadActionState)
            {
                case DownloadActionState.Download:
                {
                    if(await CheckConnectivityAsync())
                    {
                        await DownloadProductIfRequirementsMetAsync(product);
                    }

                    break;
                }
                case DownloadActionState.Downloading:
                {
                    bool cancelDownload = await dialogService.DisplayYesNoAlert(AppResources.CancelDownloadText,
                                                                          AppResources.CancelDownloadMessage);

                    if (cancelDownload)
                    {
                        await errorService.InvokeActionAsync(() => inAppPurchaseService.StopDownload(product.Product.ProductIdentifier), 
                                                             AppResources.ExtrasTitle);
                    }
                    
                    break;
                }
                case DownloadActionState.Paused:
                {
                    if(await CheckConnectivityAsync())
                    {
                        inAppPurchaseService.StartDownload(product.Product.ProductIdentifier);
                    }

                    break;
                }
                case DownloadActionState.Install:
                {
                    break;
                }
            }
        }

        #endregion

        #region Methods

        public void SetInAppProductCategory(InAppProductCategoryViewModel categoryModel, 
                                            string productIdentifier = null)
        {
            categoryViewModel = categoryModel;
            productIdentifierToDisplayOnOpen = productIdentifier;
            isFirstTimeAppearing = true;
        }

        async Task LoadInAppProductsAsync(bool showFromProductUrl, 
                                          CancellationToken cancellationToken = default)
        {
            (bool, Permissions)? hasPermissions = 
                await dialogService.HandleScannerPermissionsAsync(scanTool);

            switch(hasPermissions)
            {
                case (true, _):
                    await GetInAppProductsAsync(showFromProductUrl, cancellationToken); 
                    return;
                case (false, not Permissions.NeedsPrompting): return;
            }

            await dialogService.WaitForPageChangeAsync();

            if(isPageActive)
            {
                await HandlePermissionsAsync();
            }
        }
        
        private async Task HandlePermissionsAsync()
        {
            var (permissionGranted, permissionStatus) = 
            await dialogService.RequestScannerPermissionsAsync(navigationService, 
                                                               scanTool);

            switch(permissionStatus)
            {
                case Permissions.NeedsPrompting when permissionGranted == null: return;
                case Permissions.NeedsPrompting when permissionGranted == false:
                {
                    bool grantAccess =
                        await dialogService.DisplayTwoButtonAlert(string.Empty,
                        string.Format(AppResources.ObdPermissionRequiredMessage,
                                      AppResources.BackgroundPermissionName, Environment.NewLine, 
                                      Environment.NewLine, AppResources.OpenSettingsText), AppResources.OpenSettingsText, AppResources.CancelText);

                    if(grantAccess)
                    {
                        AppInfo.Current.ShowSettingsUI();
                    }

                    break;
                }
                default: return;
            }
        }


        private async Task GetInAppProductsAsync(bool showFromProductUrl,
                                                 CancellationToken cancellationToken)
        {
            await inAppPurchaseService.LoadCategoryProductsAsync(categoryViewModel, cancellationToken);
            var inAppProducts = categoryViewModel.Products;

            if(cancellationToken.IsCancellationRequested)
            {
                return;
            }

            Products = 
                inAppProducts?.Select(product => new ExtrasProduct(product)).ToList() ??
                          new List<ExtrasProduct>();
            LoadCategoryWithFeatures?.Invoke(this, Products);
            
            if (showFromProductUrl)
            {
                ShowProductFromUrl(productIdentifierToDisplayOnOpen);
            }
            else
            {
                IsInProgress = false;
            }
        }

        void GetProducts()
        {
            IsInProgress = false;

            Products.ForEach(extrasProduct =>
                             {
                                 extrasProduct.DownloadProgress = -1;

                                 extrasProduct.DownloadStatus = null;

                                 extrasProduct.HasDownloadError = false;

                                 extrasProduct.DownloadErrorText = null;

                                 extrasProduct.UpdateState();
                             });
        }

        void ClearProducts()
        {
            IsInProgress = true;

            Products = null;

            categoryViewModel.Products.ForEach(product => inAppPurchaseService.StopDownload(product.ProductIdentifier));
        }

        async Task<bool> CheckConnectivityAsync()
        {
            NetworkConnectivityState connectivityState = await networkConnectivityService.GetConnectivityStateAsync();

            switch(connectivityState)
            {
                case NetworkConnectivityState.Disconnected:
                {
                    await dialogService.DisplayOKAlert(AppResources.Download, AppResources.RequiredInternetConnectionNotAvailableMessage);

                    return false;
                }
            #if PHONE || MAC
                case NetworkConnectivityState.CellularDataCapped: break;
            #endif
                case NetworkConnectivityState.Cellular:
                {
                    bool connect = await dialogService.DisplayTwoButtonAlert(AppResources.RequiredExtrasDownloadWarningMessage,
                                                                   AppResources.CellularRequiredNoWifiMessage,
                                                                   AppResources.ButtonContinue, AppResources.CancelText);

                    if(!connect)
                    {
                        return false;
                    }

                    break;
                }
            }

            return true;
        }

        void ShowProductFromUrl(string productIdentifier)
        {
            if (string.IsNullOrWhiteSpace(productIdentifier))
            {
                return;
            }

            ExtrasProduct extrasProduct = products.Find(extrasProduct => 
                                                        extrasProduct.Product.ProductIdentifier == productIdentifier);

            if (extrasProduct == null)
            {
                var emptyText = AppResources.ExtrasCategoryNoProductsMessage;

                MainThread.BeginInvokeOnMainThread(() =>
                {
                #if !PHONE
                    dialogService.DisplayToast(string.Format(emptyText, AppResources.DetailsText));
                #else
                    EmptyText = string.Format(emptyText, AppResources.DetailsText);
                #endif
                });
            }
            else
            {
                MainThread.BeginInvokeOnMainThread(async () =>
                { 
                    await Task.Delay(250);

                    await DownloadProductAsync(extrasProduct);
                });
            }

            IsInProgress = false;
        }

        async Task DownloadProductIfRequirementsMetAsync(ExtrasProduct product)
        {
            await errorService.InvokeActionAsync(() => inAppPurchaseService.StartDownload(product.Product.ProductIdentifier), AppResources.ExtrasTitle);
        }

        private void InAppPurchaseService_ProductContentDownloadUpdated(object sender, InAppPurchaseDownloadEventArgs e)
        {
            MainThread.BeginInvokeOnMainThread(() => UpdateProductDownloadStates(e.DownloadInfo));
        }

        async void InAppPurchaseService_ProductContentDownloadFailed(object sender, InAppPurchaseDownloadFailedEventArgs e)
        {
            await MainThread.InvokeOnMainThreadAsync(() =>
            {
                UpdateProductDownloadStates(e.DownloadInfo);

                dialogService.DisplayAlertAsync(AppResources.ExtrasTitle, AppResources.ExtrasDownloadFailedMessage, AppResources.Retry);
            });
        }

        /// <summary>
        /// The products are read when the page first appears (showing the product that the page
        /// was opened for, if any), and their download states are refreshed when it appears again.
        /// </summary>
        public async Task OnPageAppearingAsync()
        {
            isPageActive = true;

            if (!isFirstTimeAppearing)
            {
                GetProducts();
                return;
            }

            isFirstTimeAppearing = false;
            IsInProgress = true;
            loadProductsCancellationTokenSource = new CancellationTokenSource();
            await errorService.InvokeActionAsync(() => LoadInAppProductsAsync(productIdentifierToDisplayOnOpen != null, loadProductsCancellationTokenSource.Token),
                                                 AppResources.ExtrasTitle);
        }

        public Task OnPageDisappearingAsync()
        {
            isPageActive = false;
            return Task.CompletedTask;
        }

        public Task OnPageLoadedAsync() => Task.CompletedTask;

        /// <summary>
        /// Leaving the page stops reading its products.
        /// </summary>
        public Task OnPageUnloadedAsync()
        {
            loadProductsCancellationTokenSource?.Cancel();
            return Task.CompletedTask;
        }

        void UpdateProductDownloadStates(IDownloadInfo downloadInfo)
        {
            ExtrasProduct product = Products?.Find(x => downloadInfo.ProductIdentifiers.Contains(x.Product.ProductIdentifier));

            product?.UpdateState();
        }

        #endregion
    }
}
