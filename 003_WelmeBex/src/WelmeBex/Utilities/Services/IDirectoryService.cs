namespace WelmeBex.Utilities.Services;

/// <summary>
/// The folders that the running application keeps its files in.
/// </summary>
public interface IDirectoryService
{
    string AppDataDirectory { get; }

    /// <summary>
    /// The folder of the dashboard files.
    /// </summary>
    string DashboardDirectory { get; }

    /// <summary>
    /// The folder of the saved gauge templates; each kind of gauge keeps its own subfolder.
    /// </summary>
    string DashboardTemplateDirectory { get; }

    /// <summary>
    /// The folder of the app's databases (vehicles, dashboards).
    /// </summary>
    string GetDatabaseDirectory(string packageName);

    /// <summary>
    /// The path of the configuration file with that designation.
    /// </summary>
    string GetConfigurationFilePath(ConfigurationFileDesignations designation);
}
