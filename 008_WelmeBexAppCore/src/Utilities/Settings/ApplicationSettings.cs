using System.IO.Compression;
using WelmeBex.Utilities.Services;

namespace WelmeBex.Utilities.Settings;

/// <summary>
/// The app's settings on what the device offers it, and the export and import of the settings
/// kept in the app's data folder.
/// </summary>
public class ApplicationSettings(Preferences preferences, IDirectoryService directoryService)
{
    /// <summary>
    /// Raised when a resource that the app reads (a sensor, the location) comes or goes.
    /// </summary>
    public event EventHandler ResourceAvailabilityChanged;

    /// <summary>
    /// The last online licence check; none has been made.
    /// </summary>
    public static WelmeBex.AppCore.Services.OnlineLicenseCheck? OnlineLicenseCheck { get; set; }

    /// <summary>
    /// Whether the IxtaVel WiFi adapters' settings have been moved to their X and G types.
    /// </summary>
    public static bool IxtaVelAdaptersHaveBeenMigratedToXAndG { get; set; }

    /// <summary>
    /// The adapter types each licence type offers.
    /// </summary>
    public static class FeaturesAvailable
    {
        public static bool UsbType(WelmeBex.AppCore.Services.LicenseType licenseType) => licenseType == WelmeBex.AppCore.Services.LicenseType.Pro;

        public static bool WifiType(WelmeBex.AppCore.Services.LicenseType licenseType) => licenseType == WelmeBex.AppCore.Services.LicenseType.Pro;
    }

    /// <summary>
    /// The settings are read from the preferences store each time, so there is nothing to load.
    /// </summary>
    public void Initialize()
    {
    }

    /// <summary>
    /// Import and export offer the USB device (and so the provider picker) unless turned off; the
    /// platform still asks the user for the access.
    /// </summary>
    public bool ImportApplicationAllowUsbAccess
    {
        get => preferences.Get(nameof(ImportApplicationAllowUsbAccess), true);
        set => preferences.Set(nameof(ImportApplicationAllowUsbAccess), value);
    }

    public bool ExportApplicationAllowUsbAccess
    {
        get => preferences.Get(nameof(ExportApplicationAllowUsbAccess), true);
        set => preferences.Set(nameof(ExportApplicationAllowUsbAccess), value);
    }

    public string ExportLocalPath
    {
        get => preferences.Get(nameof(ExportLocalPath), string.Empty);
        set => preferences.Set(nameof(ExportLocalPath), value);
    }

    public string ExportDefaultFilename
    {
        get => preferences.Get(nameof(ExportDefaultFilename), "settings");
        set => preferences.Set(nameof(ExportDefaultFilename), value);
    }

    /// <summary>
    /// The folder of the app's data that each part of the settings is kept in; the preferences, kept in
    /// the platform's store, pass through a file there.
    /// </summary>
    private string FolderOf(SettingsImportOptions option) => option switch
    {
        SettingsImportOptions.Settings => Path.GetDirectoryName(directoryService.GetConfigurationFilePath(ConfigurationFileDesignations.UnitSystem)),
        SettingsImportOptions.CloudSettings => Path.Combine(directoryService.AppDataDirectory, "CloudSync"),
        SettingsImportOptions.ScreenBuilderViews => directoryService.DashboardDirectory,
        SettingsImportOptions.Parameters => Path.Combine(directoryService.AppDataDirectory, "UserPIDs"),
        _ => Path.Combine(directoryService.AppDataDirectory, option.ToString())
    };

    private string PreferencesFile => Path.Combine(Directory.CreateDirectory(FolderOf(SettingsImportOptions.Preferences)).FullName, "Preferences.json");

    /// <summary>
    /// An archive with the files of each part chosen, each under the part's name; of the cloud sync
    /// folder, the providers' settings (a sign-in) alone, not the copies of the exports kept beside them.
    /// </summary>
    public async Task<Stream> ExportEverythingAsync(SettingsImportOptions options, IProgress<double> progress, CancellationToken cancellationToken)
    {
        var stream = new MemoryStream();
        using (var archive = new ZipArchive(stream, ZipArchiveMode.Create, leaveOpen: true))
        {
            foreach (var option in Enum.GetValues<SettingsImportOptions>().Where(option => options.HasFlag(option)))
            {
                cancellationToken.ThrowIfCancellationRequested();
                var folder = FolderOf(option);
                if (option == SettingsImportOptions.Preferences)
                    File.WriteAllText(PreferencesFile, preferences.Export());
                if (Directory.Exists(folder))
                    foreach (var file in Directory.GetFiles(folder, option == SettingsImportOptions.CloudSettings ? "*.json" : "*", SearchOption.AllDirectories))
                        await Task.Run(() => archive.CreateEntryFromFile(file, $"{option}/{Path.GetRelativePath(folder, file).Replace('\\', '/')}"), cancellationToken);
                progress?.Report(1);
            }
        }
        stream.Position = 0;
        return stream;
    }

    /// <summary>
    /// Writes the files of each part chosen back into its folder; gives a line per part.
    /// </summary>
    public async Task<IReadOnlyList<string>> ImportEverythingAsync(Stream stream, SettingsImportOptions options, IProgress<double> progress, CancellationToken cancellationToken)
    {
        var log = new List<string>();
        using var archive = new ZipArchive(stream, ZipArchiveMode.Read);
        foreach (var option in Enum.GetValues<SettingsImportOptions>().Where(option => options.HasFlag(option)))
        {
            cancellationToken.ThrowIfCancellationRequested();
            var entries = archive.Entries.Where(entry => entry.FullName.StartsWith(option + "/") && entry.Name.Length > 0).ToList();
            foreach (var entry in entries)
            {
                var path = Path.Combine(FolderOf(option), entry.FullName[(option.ToString().Length + 1)..]);
                Directory.CreateDirectory(Path.GetDirectoryName(path));
                await Task.Run(() => entry.ExtractToFile(path, overwrite: true), cancellationToken);
            }
            if (option == SettingsImportOptions.Preferences && entries.Count > 0)
                preferences.Import(File.ReadAllText(PreferencesFile));
            // Settings exported while Metric or English was chosen hold no custom unit system: the folder's goes,
            // as the Units page's Metric/English pick deletes it, so the unit system exported is the one loaded.
            var unitSystemFile = directoryService.GetConfigurationFilePath(ConfigurationFileDesignations.UnitSystem);
            if (option == SettingsImportOptions.Settings && archive.GetEntry($"{option}/{Path.GetFileName(unitSystemFile)}") is null)
                File.Delete(unitSystemFile);
            log.Add($"{option}: {entries.Count} files");
            progress?.Report(1);
        }
        return log;
    }

    public static string GetImportLog(IReadOnlyList<string> importLog, string separator) => string.Join(separator, importLog);
}
