using WelmeBex.Mvvm.ViewModels.Diagnostics;

namespace OBDFusion.Pages.Diagnostics;

/// <summary>
/// A content page for displaying and managing trouble codes from a vehicle.
/// </summary>
public partial class TroubleCodesPage : Common.LifecycleContentPage
{
    public TroubleCodesPage(TroubleCodesViewModel viewModel)
        : base(viewModel)
    {
        InitializeComponent();
        BindingContext = viewModel;
    }
}
