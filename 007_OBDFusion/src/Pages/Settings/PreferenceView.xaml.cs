using Microsoft.Extensions.DependencyInjection;
using WelmeBex.AppCore.Services;
using WelmeBex.Maui.Dialogs;
using WelmeBex.Utilities.Help;
using WelmeBex.Utilities.Settings;

namespace OBDFusion.Pages.Settings;

public class PreferenceView : ContentView
{
    /// <summary>
    /// Built for a single preference page, with dialog and error services passed in.
    /// </summary>
    public PreferenceView(PreferencePage preferencePage, IDialogService dialogService, IErrorService errorService)
    {
    }

    /// <summary>
    /// Internal, so it can only be called from within this assembly.
    /// </summary>
    internal void RefreshPreferences()
    {
    }
}
