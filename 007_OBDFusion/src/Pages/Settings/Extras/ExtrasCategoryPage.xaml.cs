/*
 * Pages for in-app extras: a category page that lists products and a product page that shows one.
 * The category page gives its view model the chosen category and a loader that turns the product
 * list into feature rows. The product page gives its view model the chosen product. Both set this
 * data before assigning BindingContext.
 */
using WelmeBex.InAppPurchasing;
using WelmeBex.Mvvm.ViewModels.Settings.Extras;
using OBDFusion.Pages.Common;


namespace OBDFusion.Pages.Settings.Extras;

public partial class
ExtrasCategoryPage : LifecycleContentPage
{
	/// <summary>
	/// Lists the products of the category that the page was opened for.
	/// </summary>
	public
	ExtrasCategoryPage(ExtrasCategoryViewModel viewModel, InAppProductCategoryViewModel category)
		: base(viewModel)
	{
		InitializeComponent();
        viewModel.SetInAppProductCategory(category);
        viewModel.LoadCategoryWithFeatures = LoadCategoryWithFeatures;
        BindingContext = viewModel;
		return;

		// This only acts on view models that also implement IExtrasGroupViewModel. The sign-in,
		// theme and maximum-screens products are added first, in that order, each found with
		// Single, which throws if its identifier is missing or appears more than once.
		static
		void LoadCategoryWithFeatures(ExtrasCategoryViewModel categoryViewModel, List<ExtrasProduct> products)
		{
            if (categoryViewModel is not IExtrasGroupViewModel group)
                return;

            group.FeatureViewModels
                .Add(new SignInExtrasProductViewModel(products.Single(it => it.Product.ProductIdentifier == ExtrasCategoryViewModel.signInProductId)
                ));

			group.FeatureViewModels.Add(new ThemeExtrasProductViewModel(products.Single(it => it.Product.ProductIdentifier == "00003")));
            group.FeatureViewModels.Add(new MaximumScreensExtrasProductViewModel(products.Single(it => it.Product.ProductIdentifier == "00004")));

            // Every other product then follows in list order, skipping the three already added and
            // the two identifiers excluded from this list.
            foreach (ExtrasProduct product in products)
            {
                if (product.Product.ProductIdentifier == ExtrasCategoryViewModel.signInProductId || product.Product.ProductIdentifier == "00003" ||
                    product.Product.ProductIdentifier == "00004")
                    continue; // Already handled

                // Exceptions, products that should not be shown here
                if (product.Product.ProductIdentifier == "00100" || product.Product.ProductIdentifier == "11000")
                    continue;

                group.FeatureViewModels.Add(new ProFeatureExtrasProductViewModel(product));
            }

            return;
		}
    }

	/// <summary>
	/// The row's command has run: the selection is cleared, so the same row can be tapped again.
	/// </summary>
	private void OnRowSelected(object? sender, SelectionChangedEventArgs e) => ((CollectionView)sender!).SelectedItem = null;

}

public partial class
ExtrasProductPage : LifecycleContentPage
{
	public
	ExtrasProductPage(ExtrasProductViewModel viewModel, IInAppProductViewModel product)
		: base(viewModel)
	{
        InitializeComponent();
        // The product is set before BindingContext, so the first binding pass already reads it.
        viewModel.SetInAppProduct(product);
		BindingContext = viewModel;
		return;
	}
}
