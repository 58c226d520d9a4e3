/*
 * Builds a scrolling page with a title label and a text label, then fills the text from a file
 * packaged with the app. The constructor starts the load but does not await it. Subclasses give a
 * translated title and a path, or null, in which case the file name is the title plus ".md".
 */
using WelmeBex.AppCore.Help;
using WelmeBex.Resources;

namespace OBDFusion.Pages.Settings;

/// <summary>
/// Shows a help file that ships with the app, or says that it is not installed.
/// </summary>
public class HelpFilePage : ContentPage
{
    private readonly Label text = new();

    /// <summary>
    /// For example, "help/_Alerts.md" becomes "_Alerts" without its extension, then the title
    /// "Alerts" once leading underscores are trimmed.
    /// </summary>
    public HelpFilePage(string helpFilePath)
        : this(Path.GetFileNameWithoutExtension(helpFilePath).TrimStart('_'), helpFilePath)
    {
    }

    protected HelpFilePage(string title, string? helpFilePath)
    {
        Title = title;
        Content = new ScrollView { Content = new VerticalStackLayout { new Label { Text = title }, text } };
        // The page appears with an empty text until the file has been read.
        _ = loadAsync(helpFilePath);
    }

    private async Task loadAsync(string? helpFilePath)
    {
        try
        {
            // With a null path, a title such as "Trips" opens "Trips.md" from the app package.
            using var reader = new StreamReader(await Microsoft.Maui.Storage.FileSystem.Current.OpenAppPackageFileAsync(helpFilePath ?? Title + ".md"));
            text.Text = await reader.ReadToEndAsync();
        }
        catch (Exception)
        {
            // Any exception, not only a missing file, gives this message.
            text.Text = $"The help for \"{Title}\" is not installed.";
        }
    }
}

public class AdapterConnectingHelpPage() : HelpFilePage(Localization.Translation(I18N.Connecting), HelpFile.Categories[0].Path);

public class ConnectingVehicleHelpPage() : HelpFilePage(Localization.Translation(I18N.ConnectingToAVehicle), null);

public class PidConfigurationHelpPage() : HelpFilePage(Localization.Translation(I18N.PidConfiguration), HelpFile.UserDefinedPIDs.UserDefinedPIDsHelp);

public class DashboardsHelpPage() : HelpFilePage(Localization.Translation(I18N.Dashboard), "Dashboards.md");

public class DataloggingHelpPage() : HelpFilePage(Localization.Translation(I18N.Datalogging), null);

public class TripsHelpPage() : HelpFilePage(Localization.Translation(I18N.TripManagement), null);
