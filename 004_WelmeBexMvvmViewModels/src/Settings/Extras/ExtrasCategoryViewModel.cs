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
using WelmeBex.Resources.Strings;
using static WelmeBex.Core.Constants;
using WelmeBex.Mvvm.Core.ViewModels;
using WelmeBex.OBD2;
using PermissionStatus = WelmeBex.InAppPurchasing.PermissionStatus;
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

        #endregion

        #region Command Methods

        [RelayCommand]
        async Task ProductSelectedAsync(ExtrasProduct product)
        {
            if (!IsInProgress)
            {
                await navigationService.NavigateToAsync<IExtrasProductViewModel>(viewModel => viewModel.SetProduct(product.Product), 
                                                                                 true);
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
                bool? result = 
                    dialogService.ShowAlert(AppResources.DownloadNotPurchasedMessage, 
                                            AppResources.Download, 
                                            AppResources.PurchaseButton);

                if(result == null || result == false)
                {
                    return;
                }

                await ProductSelectedAsync(product);
            #else
                dialogService.ShowAlert(AppResources.DownloadNotPurchasedMessage, 
                                        AppResources.Download);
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
                    bool? cancelDownload = dialogService.ShowConfirmation(CancelDownloadMessage, 
                                                                          buttonCancelTitle: CancelDownloadText);

                    if (cancelDownload.IsTrue())
                    {
                        await errorService.InvokeActionAsync(product.Product.CancelDownload, 
                                                             AppTextResource.Extras);
                    }
                    
                    break;
                }
                case DownloadActionState.Paused:
                {
                    if(await CheckConnectivityAsync())
                    {
                        product.Product.ResumeDownload();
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
                    bool? grantAccess =
                        dialogService.ShowConfirmation(
                        string.Format(AppResources.ObdPermissionRequiredMessage,
                                      AppResources.BackgroundPermissionName, Environment.NewLine, 
                                      Environment.NewLine, AppResources.OpenSettingsText));

                    if(grantAccess.IsTrue())
                    {
                        App.OpenSettings();
                    }

                    break;
                }
                default: return;
            }
        }


        private async Task GetInAppProductsAsync(bool showFromProductUrl,
                                                 CancellationToken cancellationToken)
        {
            var inAppProducts = await inAppPurchaseService.GetInAppProductsAsync(categoryViewModel, cancellationToken);

            if(cancellationToken.IsCancellationRequested)
            {
                return;
            }

            Products = 
                inAppProducts?.Select(product => new ExtrasProduct(product)).ToList() ??
                          new List<ExtrasProduct>();
            
            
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
                                 extrasProduct.Product.DownloadProgress = -1;

                                 extrasProduct.Product.DownloadStatus = null;

                                 extrasProduct.Product.HasDownloadError = false;

                                 extrasProduct.Product.DownloadErrorText = null;

                                 extrasProduct.UpdateState();
                             });
        }

        void ClearProducts()
        {
            IsInProgress = true;

            Products = null;

            inAppPurchaseService.CancelDownloads();
        }

        async Task<bool> CheckConnectivityAsync()
        {
            NetworkConnectivityState connectivityState = await networkConnectivityService.GetConnectivityStateAsync();

            switch(connectivityState)
            {
                case NetworkConnectivityState.Disconnected:
                {
                    dialogService.ShowAlert(WelmeBex.Mvvm.Resources.Strings.AppResources.RequiredInternetConnectionNotAvailableMessage);

                    return false;
                }
            #if PHONE || MAC
                case NetworkConnectivityState.CellularDataCapped: break;
            #endif
                case NetworkConnectivityState.Cellular:
                {
                    bool? connect = dialogService.ShowConfirmation(AppResources.CellularRequiredNoWifiMessage,
                                                                   AppResources.RequiredExtrasDownloadWarningMessage,
                                                                   buttonConfirmTitle: AppResources.ButtonContinue);

                    if(connect.IsFalse())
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
                                                        extrasProduct.Product.ProductId == productIdentifier);

            if (extrasProduct == null)
            {
                var emptyText = AppResources.ExtrasCategoryNoProductsMessage;

                MainThread.BeginInvokeOnMainThread(() =>
                {
                #if !PHONE
                    dialogService.ShowToast(string.Format(emptyText, AppResources.DetailsText));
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
            await errorService.InvokeActionAsync(product.Product.Download, AppTextResource.Extras);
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

                dialogService.ShowAlert(AppResources.ExtrasDownloadFailedMessage, buttonText: AppResources.Retry);
            });
        }

        void UpdateProductDownloadStates(IDownloadInfo downloadInfo)
        {
            ExtrasProduct product = Products.Find(x => x.DownloadActionImage == downloadInfo.DownloadFile.NullableFile);

            product?.UpdateState();
        }

        #endregion
    }
}
