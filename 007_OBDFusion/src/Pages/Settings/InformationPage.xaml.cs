/*
 * Shows the information view model, which is both the page's binding context and the object handed
 * to the lifecycle base.
 */
using OBDFusion.Pages.Common;
using WelmeBex.Mvvm.ViewModels;
using WelmeBex.Mvvm.ViewModels.Settings;

namespace OBDFusion.Pages.Settings;

public partial class InformationPage : LifecycleContentPage
{
    public InformationPage(InformationViewModel viewModel)
        : base(viewModel)
    {
        BindingContext = viewModel;
        InitializeComponent();
    }
}
