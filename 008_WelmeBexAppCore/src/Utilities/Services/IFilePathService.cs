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
}
