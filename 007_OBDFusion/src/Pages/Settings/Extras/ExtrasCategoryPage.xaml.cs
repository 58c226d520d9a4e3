using WelmeBex.Mvvm.ViewModels.Settings.Extras;
using OBDFusion.Pages.Common;


namespace OBDFusion.Pages.Settings.Extras;

public partial class
ExtrasCategoryPage : LifecycleContentPage
{
	public
	ExtrasCategoryPage()
	{
		InitializeComponent();
        var viewModel = new ExtrasCategoryViewModel(LoadCategoryWithFeatures
        );
        BindingContext = viewModel;
		return;

		// Does nothing unless the category view model also implements IExtrasGroupViewModel.
		static
		void LoadCategoryWithFeatures(ExtrasCategoryViewModel categoryViewModel, List<ExtrasProduct> products)
		{
            if (categoryViewModel is not IExtrasGroupViewModel group)
                return;

            // The sign-in, "00003" and "00004" products go first, in that order; Single throws if
            // any of them is missing or listed twice.
            group.FeatureViewModels
                .Add(new SignInExtrasProductViewModel(products.Single(it => it.ProductId == ExtrasCategoryViewModel.signInProductId)
                ));

			group.FeatureViewModels.Add(new ThemeExtrasProductViewModel(products.Single(it => it.ProductId == "00003")));
            group.FeatureViewModels.Add(new MaximumScreensExtrasProductViewModel(products.Single(it => it.ProductId == "00004")));

            // Every remaining product gets a generic view model in list order, except the three
            // added above and the excluded IDs.
            foreach (ExtrasProduct product in products)
            {
                if (product.ProductId == ExtrasCategoryViewModel.signInProductId || product.ProductId == "00003" ||
                    product.ProductId == "00004")
                    continue; // Already handled

                // Exceptions, products that should not be shown here
                if (product.ProductId == "00100" || product.ProductId == "11000")
                    continue;

                group.FeatureViewModels.Add(new ProFeatureExtrasProductViewModel(product));
            }

            return;
		}
    }

}

public partial class
ExtrasProductPage : LifecycleContentPage
{
	public
	ExtrasProductPage(ExtrasProductViewModel viewModel)
	{
        InitializeComponent();
		BindingContext = viewModel;
		return;
	}
}
