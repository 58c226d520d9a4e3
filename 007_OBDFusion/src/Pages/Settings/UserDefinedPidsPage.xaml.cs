using System.Runtime.CompilerServices;
using OBDFusion.Pages.Common;

using WelmeBex.AppCore.Services;
using WelmeBex.Mvvm.ViewModels;
using WelmeBex.Mvvm.ViewModels.Settings;

namespace OBDFusion.Pages.Settings;

/// <summary>
/// A page that lists the user-defined parameter IDs (PIDs).
/// </summary>
[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class UserDefinedPidsPage : LifecycleContentPage
{
    /// <summary>
    /// Initializes a new instance of the <see cref="UserDefinedPidsPage"/> class.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public UserDefinedPidsPage(UserDefinedPidsViewModel viewModel)
        : base(viewModel)
    {
        InitializeComponent();
        BindingContext = viewModel;
    }

    /// <summary>
    /// The row's command has run: the selection is cleared, so the same row can be tapped again.
    /// </summary>
    private void OnRowSelected(object? sender, SelectionChangedEventArgs e) => ((CollectionView)sender!).SelectedItem = null;
}
