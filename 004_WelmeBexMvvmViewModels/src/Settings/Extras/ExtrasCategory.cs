using WelmeBex.InAppPurchasing;
using WelmeBex.Resources;
using WelmeBex.Mvvm.Core.ViewModels;

namespace WelmeBex.Mvvm.ViewModels.Settings.Extras
{
    /// <summary>
    /// List item for one product category; Name is fixed at construction while Details and
    /// HasDetails change through UpdateDetails.
    /// </summary>
    public class ExtrasCategory : ObservableViewModel
    {
        #region Fields

        readonly InAppProductCategoryViewModel inAppProductCategory;
        string details;
        bool hasDetails;

        #endregion

        #region Constructors

        internal ExtrasCategory(InAppProductCategoryViewModel productCategory)
        {
            ProductCategory = productCategory;
            // A null category gives a null Name, but UpdateDetails would throw on it.
            Name = productCategory?.Name;
        }

        #endregion

        #region Properties

        public InAppProductCategoryViewModel ProductCategory { get; }

        public string Name { get; }

        public string Details
        {
            get => details;

            private set => SetProperty(ref details, value);
        }

        public bool HasDetails
        {
            get => hasDetails;

            private set => SetProperty(ref hasDetails, value);
        }
        #endregion

        #region Methods

        internal void UpdateDetails()
        {
            var productCount = ProductCategory.ProductCount;

            // Zero products shows nothing, one uses the singular text, and more uses a plural
            // format built in two passes: the inner Format joins the count placeholder and the
            // label, the outer one inserts the count, e.g. 3 gives the count formatted by
            // AppResources.CountFormat followed by the plural label.
            Details = productCount == 0 ? string.Empty :
                      productCount == 1 ? AppResources.ExtraAvailableText :
                      string.Format(
                                    string.Format(AppResources.NumberSeperatorText, 
                                                  AppResources.CountFormat, 
                                                  AppResources.ExtrasAvailableText), 
                                    productCount);

            // Derived from Details so the view can hide the line when the count is zero.
            HasDetails = !string.IsNullOrWhiteSpace(Details);
        }

        #endregion
    }
}
