/*
 * Builds the app's folder and file paths from AppDataDirectory, which a derived class may
 * override, and judges which image files belong on this device. The Databases, Configuration and
 * Temp getters create their folder on each call, while the other folders are only named, not
 * created.
 */
using Microsoft.Maui.Devices;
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

    /// <summary>
    /// The file is named after the designation, as Configuration/&lt;designation&gt;.xml, and its
    /// folder is created first.
    /// </summary>
    public string GetConfigurationFilePath(ConfigurationFileDesignations designation) =>
        Path.Combine(Directory.CreateDirectory(Path.Combine(AppDataDirectory, "Configuration")).FullName, designation + ".xml");

    /// <summary>
    /// Lies under the cache folder, so overriding AppDataDirectory does not move it.
    /// </summary>
    public string TempFolder => Directory.CreateDirectory(Path.Combine(FileSystem.Current.CacheDirectory, "Temp")).FullName;

    public string ReportSupport => Path.Combine(AppDataDirectory, "ReportSupport");

    public string Images => Path.Combine(AppDataDirectory, "Images");

    public string Combine(string path1, string path2) => Path.Combine(path1, path2);

    public bool Exists(string path) => Directory.Exists(path) || File.Exists(path);

    public bool IsVehicleExcludedImagesQualifier(FileInfo file, string folder) => folder.TrimStart('/', '\\').StartsWith("vehicle");

    /// <summary>
    /// A name such as gauge.ios.png is barred on Android but kept on iOS; a name with no platform
    /// part is never barred.
    /// </summary>
    public bool IsProhibitedBuildQualifierImage(FileInfo file) =>
        new[] { "android", "ios", "maccatalyst", "windows" }.Any(platform => file.Name.Contains($".{platform}.", StringComparison.OrdinalIgnoreCase)
            && !platform.Equals(DeviceInfo.Current.Platform.ToString(), StringComparison.OrdinalIgnoreCase));
}
