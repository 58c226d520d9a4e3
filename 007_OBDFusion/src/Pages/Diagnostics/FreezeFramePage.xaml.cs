using WelmeBex.Mvvm.ViewModels.Diagnostics;

namespace OBDFusion.Pages.Diagnostics;

/// <summary>
/// The freeze frames the vehicle stored with its trouble codes.
/// </summary>
public partial class FreezeFramePage : Common.LifecycleContentPage
{
    public FreezeFramePage(FreezeFrameViewModel viewModel)
        : base(viewModel)
    {
        InitializeComponent();
        BindingContext = viewModel;
    }
}
