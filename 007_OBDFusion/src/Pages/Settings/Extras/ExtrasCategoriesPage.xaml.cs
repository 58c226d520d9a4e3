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

    /// <summary>
    /// The row's command has run: the selection is cleared, so the same row can be tapped again.
    /// </summary>
    private void OnRowSelected(object? sender, SelectionChangedEventArgs e) => ((CollectionView)sender!).SelectedItem = null;
}
