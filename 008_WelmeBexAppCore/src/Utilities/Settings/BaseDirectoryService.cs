using Microsoft.Maui.Storage;
using WelmeBex.Utilities.Services;

namespace WelmeBex.Utilities.Settings;

/// <summary>
/// The app's folders, all under the platform's app data folder.
/// </summary>
public abstract class BaseDirectoryService : IDirectoryService
{
    public virtual string AppDataDirectory => FileSystem.Current.AppDataDirectory;

    public string DashboardDirectory => Path.Combine(AppDataDirectory, "Dashboards");

    public string DashboardTemplateDirectory => Path.Combine(AppDataDirectory, "Templates");

    public string GetDatabaseDirectory(string packageName) => Directory.CreateDirectory(Path.Combine(AppDataDirectory, "Databases")).FullName;

    public string GetConfigurationFilePath(ConfigurationFileDesignations designation) =>
        Path.Combine(Directory.CreateDirectory(Path.Combine(AppDataDirectory, "Configuration")).FullName, designation + ".xml");
}
