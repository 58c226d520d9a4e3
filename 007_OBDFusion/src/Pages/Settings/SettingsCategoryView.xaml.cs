using Microsoft.Maui;
using Microsoft.Maui.Storage;
using WelmeBex.Maui.Themes;
using WelmeBex.Mvvm.Shared;
using WelmeBex.Resources;
using WelmeBex.Utilities.Exceptions;
using WelmeBex.Utilities.Settings;

namespace OBDFusion.Pages.Settings;

public partial class SettingsCategoryView : ContentView
{
    /// <summary>
    /// Receives its view model through the constructor.
    /// </summary>
    public SettingsCategoryView(SettingsCategoryViewModel viewModel)
    {
    }
}
