using WelmeBex.Utilities.Services;

namespace WelmeBex.AppCore.Services;

/// <summary>
/// A service to provide data and app configuration file paths that eliminates the need for the static path providers.
/// </summary>
public class FilePathService(IDirectoryService directoryService) : IFilePathService
{
    /// <summary>
    /// The path of the unit system configuration file.
    /// </summary>
    public string UnitSystemConfigurationFilePath => directoryService.GetConfigurationFilePath(ConfigurationFileDesignations.UnitSystem);

    /// <summary>
    /// The path of the graph configuration file.
    /// </summary>
    public string GraphConfigurationFilePath => directoryService.GetConfigurationFilePath(ConfigurationFileDesignations.Graph);

    /// <summary>
    /// The path of the graph settings file.
    /// </summary>
    public string GraphSettingsFilePath => directoryService.GetConfigurationFilePath(ConfigurationFileDesignations.GraphSettings);

    /// <summary>
    /// the path of the car screen configuration file.
    /// </summary>
    public string CarScreenConfigurationFilePath => directoryService.GetConfigurationFilePath(ConfigurationFileDesignations.CarScreens);

    /// <summary>
    /// the path of the pid values configuration file.
    /// </summary>
    public string PidValuesConfigurationFilePath => directoryService.GetConfigurationFilePath(ConfigurationFileDesignations.PidValues);

    public string UserDataPath => directoryService.AppDataDirectory;

    public string ApplicationDataDirectory => directoryService.AppDataDirectory;

    /// <summary>
    /// The folder that settings exports are kept in, beside the cloud providers' folders.
    /// </summary>
    public DirectoryPath GetRootDirectory(DirectoryIds directoryId) => directoryId switch
    {
        DirectoryIds.CloudSyncSettings => new(Path.Combine(directoryService.AppDataDirectory, "CloudSync", "Settings")),
        _ => throw new ArgumentOutOfRangeException(nameof(directoryId))
    };

    /// <summary>
    /// The app here packages no database with its build, so there is none to install.
    /// </summary>
    public Task InstallBuildTimePackagedDatabaseAsync() => Task.CompletedTask;
}
