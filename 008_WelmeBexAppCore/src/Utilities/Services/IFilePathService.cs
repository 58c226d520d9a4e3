namespace WelmeBex.Utilities.Services;

/// <summary>
/// The paths of the app's data and configuration files.
/// </summary>
public interface IFilePathService
{
    string UnitSystemConfigurationFilePath { get; }

    string GraphConfigurationFilePath { get; }

    string GraphSettingsFilePath { get; }

    string CarScreenConfigurationFilePath { get; }

    string PidValuesConfigurationFilePath { get; }

    /// <summary>
    /// The folder of the user's own data.
    /// </summary>
    string UserDataPath { get; }

    string ApplicationDataDirectory { get; }

    DirectoryPath GetRootDirectory(DirectoryIds directoryId);

    /// <summary>
    /// Copies the database packaged with the app's build into the database folder.
    /// </summary>
    Task InstallBuildTimePackagedDatabaseAsync();
}

public enum DirectoryIds
{
    CloudSyncSettings
}

public record DirectoryPath(string AbsolutePath);

/// <summary>
/// The folders of the files the app saves.
/// </summary>
public enum FilePathDirectory
{
    GraphingFull,
}
