using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using CommunityToolkit.Mvvm.Input;
using WelmeBex.AppCore.Interfaces;
using WelmeBex.AppCore.Services;
using WelmeBex.Core;
using WelmeBex.Dashboards;
using WelmeBex.InAppPurchasing;
using WelmeBex.Resources.Strings;
using WelmeBex.Mvvm.Core.ViewModels;
using PermissionStatus = WelmeBex.InAppPurchasing.PermissionStatus;

namespace WelmeBex.Mvvm.ViewModels.Settings.Extras
{
    public partial class ExtrasCategoriesViewModel : ObservableViewModel, ILifecycleResponder
    {
        #region Fields

        private readonly IErrorService errorService;
        private readonly IInAppPurchaseService inAppPurchaseService;
        private readonly IDialogService dialogService;
        private readonly INavigationService navigationService;
        private List<ExtrasCategory> categories;
        private bool canRestorePurchases;
        private bool isOpeningCategory;

        #endregion

        #region Constructors

        public ExtrasCategoriesViewModel(IInAppPurchaseService inAppPurchaseService, 
                                         IDialogService dialogService, INavigationService navigationService,
                                         IErrorService errorService)
        {
            this.inAppPurchaseService = inAppPurchaseService;
            this.dialogService = dialogService;
            this.navigationService = navigationService;
            this.errorService = errorService;

            Categories = new List<ExtrasCategory>();
        }

        #endregion

        #region Properties

        public List<ExtrasCategory> Categories
        {
            get => categories;
            private set => SetProperty(ref categories, value);
        } 

        private bool CanRestorePurchases
        {
            // Private, but it is the CanExecute source for RestorePurchasesCommand, so a change
            // must raise NotifyCanExecuteChanged or the button state goes stale; the equality
            // check skips redundant notifications.
            get => canRestorePurchases;
            set
            {
                if(canRestorePurchases == value)
                {
                    return;
                }

                canRestorePurchases = value;
                RestorePurchasesCommand.NotifyCanExecuteChanged();
            }
        }

        #endregion

        #region Command Methods

        [RelayCommand(CanExecute = nameof(CanRestorePurchases))]
        async Task RestorePurchasesAsync()
        {
            bool? restorePurchases = dialogService.ShowConfirmation(AppResources.QuestionText, 
                                                                    AppResources.ExtrasRestorePurchasedMessage);

            // A null result (dialog dismissed) counts the same as "No" and does nothing.
            if(!restorePurchases.IsTrue())
            {
                return;
            }

            await errorService.InvokeActionAsync(RestorePurchases, AppTextResource.Extras);
        }

        [RelayCommand]
        async Task CategorySelectedAsync(ExtrasCategory category)
        {
            // Guards against a double tap opening the category page twice while the first
            // navigation is still awaited; the flag is cleared in finally so a failed navigation
            // does not lock further selections.
            if (category == null || isOpeningCategory)
            {
                return;
            }

            isOpeningCategory = true;

            try
            {
                await navigationService.NavigateToAsync<ExtrasCategoryViewModel>(
                    viewModel => viewModel.SetInAppProductCategory(category.ProductCategory), true);
            }
            finally
            {
                isOpeningCategory = false;
            }
        }

        #endregion

        #region Methods

        async Task GetInAppProductCategoriesAsync()
        {
            PermissionStatus permissionStatus = await inAppPurchaseService.GetPermissionStatusAsync();

            // Unknown loads categories straight away. Granted loads only once products have been
            // obtained; otherwise it starts obtaining them and leaves Categories unchanged. Any
            // other status disables restore and skips the final enable.
            switch(permissionStatus)
            {
                case PermissionStatus.Unknown: await LoadInAppProductCategories(); break;
                case PermissionStatus.Granted:
                    if(await inAppPurchaseService.HasObtainedInAppProductsAsync())
                    {
                        await LoadInAppProductCategories();
                    }
                    else
                    {
                        await inAppPurchaseService.ObtainInAppProductsAsync();
                    }

                    break;
                default: CanRestorePurchases = false; return;
            }

            CanRestorePurchases = true;
        }

        async Task LoadInAppProductCategories()
        {
            // A null category list from the service yields an empty list, so Categories is never
            // null after loading.
            Categories = await inAppPurchaseService.GetInAppProductCategoriesAsync() is {} categories
                         ? categories.
                                      Select(productCategory => new ExtrasCategory(productCategory)).ToList()
                         : new List<ExtrasCategory>();
        }

        async Task RestorePurchases()
        {
            using IProgressView progressView = await dialogService.ShowProgressViewAsync(Constants.RestoringPurchasesText);

            bool restorePurchasedResult = await inAppPurchaseService.RestorePurchasesAsync();

            // The progress view is dismissed before reloading, so the reload in
            // GetInAppProductCategoriesAsync runs without it; the using still disposes it if
            // RestorePurchasesAsync throws.
            await progressView.DismissAsync();

            // Categories are refreshed only when the restore reports success; a false result
            // leaves the current list as it was.
            if (restorePurchasedResult)
            {
                await GetInAppProductCategoriesAsync();
            }
        }

        #endregion

        /// <summary>
        /// Runs on every appearance, so categories and the restore button state are refreshed each
        /// time the page is shown, with errors routed through the error service.
        /// </summary>
        async Task ILifecycleResponder.OnAppearing()
        {
            await errorService.InvokeActionAsync(GetInAppProductCategoriesAsync, AppTextResource.Extras);
        }
    }
}
