/*
 * Lays out the preferences of a page in order, each as a title label followed by its control,
 * inside a scroll view.
 */
using Microsoft.Extensions.DependencyInjection;
using WelmeBex.AppCore.Services;
using WelmeBex.Utilities.Settings;

namespace OBDFusion.Pages.Settings;

public class PreferenceView : ContentView
{
    public PreferenceView(PreferencePage preferencePage, IDialogService dialogService, IErrorService errorService)
    {
        this.preferencePage = preferencePage;
        var layout = new VerticalStackLayout();
        foreach (Preference preference in preferencePage.Preferences)
        {
            layout.Add(new Label { Text = preference.Title });
            layout.Add(preference.CreateControl(dialogService, errorService));
        }
        Content = new ScrollView { Content = layout };
    }

    private readonly PreferencePage preferencePage;

    /// <summary>
    /// Calls Refresh on every preference of the page kept from construction.
    /// </summary>
    internal void RefreshPreferences()
    {
        foreach (Preference preference in preferencePage.Preferences)
            preference.Refresh();
    }
}
