using OBDFusion.Pages.Common;
using WelmeBex.Mvvm.ViewModels.Settings.Extras;

namespace OBDFusion.Pages.Settings.Extras;

/// <summary>
/// Displays the categories of the extra settings.
/// </summary>
[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class ExtrasCategoriesPage : LifecycleContentPage
{
    public ExtrasCategoriesPage(ExtrasCategoriesViewModel viewModel)
        : base(viewModel)
    {
        InitializeComponent();
        BindingContext = viewModel;
    }
}
