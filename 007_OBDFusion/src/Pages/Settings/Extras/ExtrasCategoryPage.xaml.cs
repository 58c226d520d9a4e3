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
        BindingContext = viewModel;
		return;
    }

}

public partial class
ExtrasProductPage : LifecycleContentPage
{
	public
	ExtrasProductPage(ExtrasProductViewModel viewModel, IInAppProductViewModel product)
		: base(viewModel)
	{
        InitializeComponent();
        viewModel.SetInAppProduct(product);
		BindingContext = viewModel;
		return;
	}
}
