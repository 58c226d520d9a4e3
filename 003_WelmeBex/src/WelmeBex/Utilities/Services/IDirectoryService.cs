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

    /// <summary>
    /// The folder of files made for the moment, such as a report to print.
    /// </summary>
    string TempFolder { get; }

    /// <summary>
    /// The folder of the images a diagnostic report shows.
    /// </summary>
    string ReportSupport { get; }

    /// <summary>
    /// The folder of the app's other images.
    /// </summary>
    string Images { get; }

    string Combine(string path1, string path2);

    bool Exists(string path);

    /// <summary>
    /// True for an image of a vehicle, which a report leaves out; <paramref name="folder"/> is its
    /// path below <see cref="Images"/>, lowercased.
    /// </summary>
    bool IsVehicleExcludedImagesQualifier(FileInfo file, string folder);

    /// <summary>
    /// True for an image made for another platform's build (its name qualified with that platform).
    /// </summary>
    bool IsProhibitedBuildQualifierImage(FileInfo file);
}
