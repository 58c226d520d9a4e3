using WelmeBex.Mvvm.ViewModels.Diagnostics;

namespace OBDFusion.Pages.Diagnostics;

/// <summary>
/// The live values of the PIDs chosen, with their minimum, average and maximum.
/// </summary>
public partial class PIDValuesPage : Common.LifecycleContentPage
{
    public PIDValuesPage(PIDValuesViewModel viewModel)
        : base(viewModel)
    {
        InitializeComponent();
        BindingContext = viewModel;
    }
}
