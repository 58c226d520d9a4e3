/*
 * The page of add-on categories is backed here. Each time the page appears, the purchase service
 * is readied if it needs to be, one ExtrasCategory with its count text is built for each store
 * category, and restoring purchases is then enabled. A restore asks the user first and shows
 * progress while the service restores. It then reloads the list by the same path the page uses
 * when it appears. Selecting a category opens that category's page, and a flag drops further
 * selections until that navigation ends.
 */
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
using WelmeBex.Resources;
using Strings = WelmeBex.Resources.General.Strings;
using WelmeBex.Mvvm.Core.ViewModels;

namespace WelmeBex.Mvvm.ViewModels.Settings.Extras
{
    public partial class ExtrasCategoriesViewModel : ObservableViewModel, ILifecycleResponder
    {
        #region Fields

        private readonly IErrorService errorService;
        private readonly IInAppPurchaseService inAppPurchaseService;
        private readonly IDialogService dialogService;
        private readonly INavigationService navigationService;
        /// <summary>
        /// Always replaced with a new list, never changed in place, so each load raises one change
        /// notification for Categories.
        /// </summary>
        private List<ExtrasCategory> categories;
        private bool canRestorePurchases;
        /// <summary>
        /// True only while a category page is being opened.
        /// </summary>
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

            // Starts empty so the view binds to a list, not null, before the first load.
            Categories = new List<ExtrasCategory>();
        }

        #endregion

        #region Properties

        public List<ExtrasCategory> Categories
        {
            get => categories;
            private set => SetProperty(ref categories, value);
        } 

        /// <summary>
        /// Private, and read only as the CanExecute of the generated RestorePurchasesCommand. The
        /// setter notifies the command only on a real change, so setting the same value twice does
        /// not re-query it.
        /// </summary>
        private bool CanRestorePurchases
        {
            get => canRestorePurchases;
            set
            {
                if(canRestorePurchases == value)
                {
                    return;
                }

                canRestorePurchases = value;
                // Without this call the restore button would keep its old enabled state after the
                // gate changes.
                RestorePurchasesCommand.NotifyCanExecuteChanged();
            }
        }

        #endregion

        #region Command Methods

        [RelayCommand(CanExecute = nameof(CanRestorePurchases))]
        async Task RestorePurchasesAsync()
        {
            bool restorePurchases = await dialogService.DisplayYesNoAlert(AppResources.QuestionText, 
                                                                    AppResources.ExtrasRestorePurchasedMessage);

            // A dismissed dialog counts the same as "No" and does nothing.
            if(!restorePurchases)
            {
                return;
            }

            // Running through the error service with the Extras title means a failure in the
            // restore or the reload is handled there and is not thrown out of the command.
            await errorService.InvokeActionAsync(RestorePurchases, AppResources.ExtrasTitle);
        }

        [RelayCommand]
        async Task CategorySelectedAsync(ExtrasCategory category)
        {
            // Drops null selections and any selection made while an earlier one is still
            // navigating.
            if (category == null || isOpeningCategory)
            {
                return;
            }

            isOpeningCategory = true;

            try
            {
                await navigationService.Settings.OpenExtrasCategoryPageAsync(category.ProductCategory);
            }
            finally
            {
                // Cleared in finally because a navigation that throws would otherwise leave every
                // later selection ignored.
                isOpeningCategory = false;
            }
        }

        #endregion

        #region Methods

        async Task GetInAppProductCategoriesAsync()
        {
            // The purchase service is readied, reading the store's purchases, when they are not
            // known yet; should that fail, restore stays disabled and Categories unchanged.
            if (inAppPurchaseService.IsPurchaseRefreshRequired)
            {
                // Closing the gate first means restore cannot start while the service is
                // initializing.
                CanRestorePurchases = false;
                await inAppPurchaseService.InitializeAsync();
            }

            await LoadInAppProductCategories();

            // Reached only when initialization and loading finish without throwing.
            CanRestorePurchases = true;
        }

        async Task LoadInAppProductCategories()
        {
            // A null result becomes an empty list, and each store category is wrapped once. For
            // example, three categories give three ExtrasCategory rows.
            Categories = await inAppPurchaseService.GetCategoriesAsync() is {} categories
                         ? categories.
                                      Select(productCategory => new ExtrasCategory(productCategory)).ToList()
                         : new List<ExtrasCategory>();
            // The details are filled in after Categories is assigned. Details and HasDetails raise
            // their own notifications, so the view still updates.
            Categories.ForEach(category => category.UpdateDetails());
        }

        async Task RestorePurchases()
        {
            IProgressView progressView = await dialogService.DisplayProgressDialog(Strings.RestoringAddOnsText);

            try
            {
                await inAppPurchaseService.RestorePurchasesAsync();
            }
            finally
            {
                // The progress view is closed before reloading, so the reload in
                // GetInAppProductCategoriesAsync runs without it, and also when the restore throws.
                await progressView.CloseAsync();
            }

            // Categories are refreshed only when the restore succeeds; a restore that throws
            // leaves the current list as it was.
            await GetInAppProductCategoriesAsync();
        }

        #endregion

        public async Task OnPageAppearingAsync()
        {
            // Runs on every appearance, not just the first, so counts and restore state are read
            // again each time.
            await errorService.InvokeActionAsync(GetInAppProductCategoriesAsync, AppResources.ExtrasTitle);
        }

        public Task OnPageDisappearingAsync() => Task.CompletedTask;

        public Task OnPageLoadedAsync() => Task.CompletedTask;

        public Task OnPageUnloadedAsync() => Task.CompletedTask;
    }
}
