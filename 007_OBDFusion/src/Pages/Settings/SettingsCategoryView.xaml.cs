/*
 * Shows one settings category, bound to the view model it is given.
 */
using WelmeBex.Mvvm.ViewModels.Settings;

namespace OBDFusion.Pages.Settings;

public partial class SettingsCategoryView : ContentView
{
    public SettingsCategoryView(SettingsCategoryViewModel viewModel)
    {
        BindingContext = viewModel;
        InitializeComponent();
    }
}
