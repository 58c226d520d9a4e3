using System.Runtime.CompilerServices;
using WelmeBex.AppCore.Services;
using WelmeBex.Mvvm.ViewModels;
using WelmeBex.Mvvm.ViewModels.Settings;
using WelmeBex.OBD2;

namespace OBDFusion.Pages.Settings;

/// <summary>
/// A page that is used to define new user-defined parameter IDs (PIDs).
/// </summary>
[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class UserDefinedPidEditorPage : ContentPage
{
    private readonly UserDefinedPidEditorViewModel viewModel;

    /// <summary>
    /// Initializes a new instance of the <see cref="UserDefinedPidEditorPage"/> class.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public UserDefinedPidEditorPage(UserDefinedPidEditorViewModel viewModel)
    {
        // InitializeComponent must run before the Unloaded handler and binding context are set, so
        // the XAML elements exist when the bindings resolve.
        InitializeComponent();
        // Hooking Unloaded ties the view model's lifetime to this page, releasing it when the page
        // leaves the visual tree.
        Unloaded += UserDefinedPidEditorPage_Unloaded;

        this.viewModel = viewModel;
        // The page and its bindings share the injected view model instance that is later disposed.
        BindingContext = viewModel;
        viewModel.CloseRequested += (_, _) => Navigation.PopModalAsync();
    }

    /// <summary>
    /// Called when the page is unloaded. Clears the edit session of the 'UserDefinedPidEditorViewModel'
    /// that serves as the underlying view model for this page.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void UserDefinedPidEditorPage_Unloaded(object? sender, EventArgs e) => viewModel.Unloaded();
}
