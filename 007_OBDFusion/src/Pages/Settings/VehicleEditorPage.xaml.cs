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
        // The vehicle is saved as the app goes to the background while the page shows.
        Loaded += (_, _) => (window = Window).Stopped += Window_Stopped;
        Unloaded += (_, _) => window.Stopped -= Window_Stopped;
    }

    private Window window;

    private void Window_Stopped(object? sender, EventArgs e) => viewModel.AppPausedHandler();

    /// <summary>
    /// Called when the close button is clicked. Closes the page.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void CloseButtonOnClicked(object? sender, EventArgs e) => viewModel.ClosePage();
}
