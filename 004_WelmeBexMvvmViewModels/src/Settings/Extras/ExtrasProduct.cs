/*
 * One in-app product is wrapped as a row on a category page. The constructor reads the product's
 * title, price and purchase flag once. It also decides whether to show a note about supported
 * vehicles. UpdateState turns the product's download flags into bound properties: an action state,
 * a progress fraction, a status text, an error flag and an image key. The internal setters let
 * other code in the assembly clear the download fields before calling UpdateState again.
 */
using System;
using WelmeBex.InAppPurchasing;
using WelmeBex.Resources;
using WelmeBex.Mvvm.Core.ViewModels;
using static System.String;

namespace WelmeBex.Mvvm.ViewModels.Settings.Extras
{
    public class ExtrasProduct : ObservableViewModel
    {
        #region Fields

        private readonly IInAppProductViewModel inAppProduct;
        private readonly string productTitle;
        string downloadActionImage;
        bool isDownloading;
        string downloadStatus;
        bool hasDownloadError;
        string downloadErrorText;
        double downloadProgress;
        DownloadActionState downloadActionState;

        #endregion

        #region Constructors

        public ExtrasProduct(IInAppProductViewModel product)
        {
            Product = product;

            // The product must not be null, because Title is read from it here.
            Name = Product.Title;

            // The inner Format puts the Trucks text into the supported-vehicles text. The outer
            // Format puts that result and a line break into the information message.
            SupportedVehiclesMessage = string.Format(AppResources.ProductDetailInformationMessage, 
                                                     string.Format(AppResources.ProductDetailSupportedVehiclesText,
                                                                   AppResources.Trucks),
                                                     Environment.NewLine);

            var product1 = Product;

            // Case-insensitive substring match of the localized keyword against each supported
            // vehicle; null SupportedVehicles give null, which shows no message.
            bool? hasFilterItem = 
                product1.SupportedVehicles?.Exists(item => item.ToLower().Contains(AppResources.IncompatibleWithTrucksKeyword.ToLower()));

            // Both a null result and false hide the note.
            ShowSupportedVehiclesMessage = hasFilterItem == true;

            Price = product1.FormattedPrice;

            WasPurchased = product1.WasPurchased;
        }

        #endregion

        #region Properties

        public IInAppProductViewModel Product { get; }

        public string Name { get; }

        public string SupportedVehiclesMessage { get; }

        public bool ShowSupportedVehiclesMessage { get; }

        public string Price { get; }

        public bool WasPurchased { get; }

        /// <summary>
        /// Holds the integer value of DownloadActionState as text, for example "2" for a member
        /// whose value is 2.
        /// </summary>
        public string DownloadActionImage
        {
            get => downloadActionImage;

            private set => SetProperty(ref downloadActionImage, value);
        }

        public bool IsDownloading
        {
            get => isDownloading;

            private set => SetProperty(ref isDownloading, value);
        }

        /// <summary>
        /// The internal setters on this and the next three properties allow a reset from outside.
        /// UpdateState then sets the values again.
        /// </summary>
        public string DownloadStatus
        {
            get => downloadStatus;

            internal set => SetProperty(ref downloadStatus, value);
        }

        public bool HasDownloadError
        {
            get => hasDownloadError;

            internal set => SetProperty(ref hasDownloadError, value);
        }

        public string DownloadErrorText
        {
            get => downloadErrorText;

            internal set => SetProperty(ref downloadErrorText, value);
        }

        /// <summary>
        /// A fraction, not a percentage. UpdateState sets it to the service percentage divided by
        /// 100, or to 1.0 for states that are ready to download or already installed.
        /// </summary>
        public double DownloadProgress
        {
            get => downloadProgress;

            internal set => SetProperty(ref downloadProgress, value);
        }

        public DownloadActionState DownloadActionState
        {
            get => downloadActionState;

            private set => SetProperty(ref downloadActionState, value);
        }

        #endregion

        #region Methods

        internal void UpdateState()
        {
            // Each branch sets every download property itself, so a row moving between states
            // keeps no stale error or progress; a product with no download to show leaves
            // everything unchanged.
            switch (Product)
            {
                // The cases are tried in order, so an active download wins over any failed or
                // paused flags the product also reports.
                case { HasActiveDownloads: true }:
                {
                    DownloadActionState = DownloadActionState.Downloading;
                    DownloadProgress = Product.DownloadPercentage / 100;
                    HasDownloadError = false;
                    IsDownloading = true;
                    // The fraction is multiplied back by 100 and rounded to two decimals, and "%"
                    // is appended after the formatted text.
                    DownloadStatus =
                        string.Format(AppResources.ExtrasDownloadingMessage,
                                       Math.Round(DownloadProgress * 100, 2)) + "%";
                    DownloadActionImage = ((int)DownloadActionState).ToString();

                    break;
                }
                // Paused applies only when nothing has failed. A product with both failed and
                // paused downloads falls through to the failed branch.
                case { HasFailedDownloads: false, HasFailedCanceledOrPausedDownloads: true }:
                {
                    DownloadProgress = Product.DownloadPercentage / 100;
                    DownloadActionState = DownloadActionState.Paused;
                    IsDownloading = false;
                    HasDownloadError = false;
                    DownloadActionImage = ((int)DownloadActionState).ToString();
                    DownloadStatus = string.Format(AppResources.ExtrasDownloadPausedMessage,
                                                    Math.Round(DownloadProgress * 100, 2)) + "%";
                    break;
                }
                case { HasFailedDownloads: true }:
                {
                    // The status line and the error text use different resources: the first names
                    // the failure in the status, the second fills the error field.
                    DownloadStatus = AppResources.ExtrasDownloadFailedMessage;
                    DownloadErrorText = AppResources.DownloadFailedMessage;
                    DownloadActionState = DownloadActionState.Download;
                    // The partial progress is kept, so the bar still shows how far the download
                    // got before it failed.
                    DownloadProgress = Product.DownloadPercentage / 100;
                    HasDownloadError = true;
                    IsDownloading = false;
                    DownloadActionImage = ((int)DownloadActionState).ToString();

                    break;
                }
                // Missing content and newer available content both offer the Download action.
                case { WasPurchasedButNotDownloaded: true } or { WasPurchasedAndNewContentDownloadIsAvailable: true }:
                {
                    setDownloadStartState();

                    break;
                }
                // Purchased content with nothing to fetch is shown as complete, with a full bar.
                case { WasPurchasedButDoesNotRequireDownloadOrUpdate: true }:
                    DownloadActionState = DownloadActionState.Install;
                    DownloadProgress = 1.0;
                    IsDownloading = false;
                    HasDownloadError = false;
                    DownloadActionImage = ((int)DownloadActionState).ToString();
                    DownloadStatus = AppResources.ExtrasDownloadCompleteMessage;
                    break;
                default: return;
            }
        }

        /// <summary>
        /// The bar is full at 1.0 here and the status is empty, so a row ready to download shows no
        /// percentage.
        /// </summary>
        void setDownloadStartState()
        {
            DownloadActionState = DownloadActionState.Download;
            DownloadProgress = 1.0;
            HasDownloadError = false;
            IsDownloading = false;
            DownloadActionImage = ((int)DownloadActionState).ToString();
            DownloadStatus = Empty;
        }

        #endregion
    }
}
