using System.Runtime.CompilerServices;
using OBDFusion.Pages.Common;

using WelmeBex.Mvvm.ViewModels.Settings;

namespace OBDFusion.Pages.Settings;

/// <summary>
/// A page that allows the user to edit vehicle data.
/// </summary>
[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class VehicleEditorPage : LifecycleContentPage
{
    private readonly VehicleEditorViewModel viewModel;

    public VehicleEditorPage(VehicleEditorViewModel viewModel)
        : base(viewModel)
    {
        InitializeComponent();
        this.viewModel = viewModel;
        BindingContext = viewModel;
    }

    /// <summary>
    /// Called when the close button is clicked. Closes the page.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void CloseButtonOnClicked(object? sender, EventArgs e) => viewModel.ClosePage();
}
