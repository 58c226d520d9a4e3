using WelmeBex.Utilities.VehicleManagement;
using WelmeBex.Utilities.Logging;
using WelmeBex.Utilities.Settings;

namespace WelmeBex.AppCore.Services;

/// <summary>
/// An implementation of the <see cref="ILoggingManagerSettingsProvider" /> that uses preferences data.
/// </summary>
public class LoggingManagerSettingsProvider : ILoggingManagerSettingsProvider
{
    /// <summary>
    /// Constructor for the <see cref="LoggingManagerSettingsProvider" /> class.
    /// </summary>
    /// <param name="preferences">The preferences data.</param>
    /// <param name="vehicleManagementService">The vehicle management service instance.</param>
    public LoggingManagerSettingsProvider(Preferences preferences, IVehicleManagementService vehicleManagementService)
    {
        this.preferences = preferences;
        this.vehicleManagementService = vehicleManagementService;
    }

    /// <summary>
    /// A value indicating whether the logging feature is to be enabled.
    /// </summary>
    public bool IsEnabled => preferences.IsFieldLoggingEnabled;

    /// <summary>
    /// The logging trigger setting, either via the UI play button or when connected.
    /// </summary>
    public LoggingTrigger Trigger => preferences.FieldLoggingTrigger;

    /// <summary>
    /// The logging control setting, either push log buttons or an anonymous logging button.
    /// </summary>
    public LoggingControl Control => preferences.FieldLoggingControl;

    /// <summary>
    /// The logging sample period, expressed in milliseconds.
    /// </summary>
    public int SampleTime => preferences.FieldLoggingFlushPeriod;

    public WelmeBex.Utilities.Logging.Csv.CsvLogFileSettings.TimeFormat TimeFormat => preferences.FieldLoggingTimeFormat;

    public WelmeBex.Utilities.Logging.Csv.CsvLogFileSettings.NumberOfDecimals NumberOfDecimals => preferences.FieldLoggingNumberOfDecimals;

    /// <summary>
    /// The path to the directory that is configured to store log files in.
    /// </summary>
    public string LogfileDirectory => !String.IsNullOrWhiteSpace(preferences.FieldLoggingFileSaveAsDirectory) ? preferences.FieldLoggingFileSaveAsDirectory : throw new Exception(LocalizedStrings.Instance.Strings["STR_EmptyFieldLoggingSaveAsDirectory"]);

    /// <summary>
    /// A value indicating whether the logfile directory is available to write logging data.
    /// </summary>
    public bool IsLogfileDirectoryAvailable => !String.IsNullOrWhiteSpace(preferences.FieldLoggingFileSaveAsDirectory) && Directory.Exists(preferences.FieldLoggingFileSaveAsDirectory);

    /// <summary>
    /// The active vehicle.
    /// </summary>
    public Vehicle Vehicle => vehicleManagementService.ActiveVehicle;

    private readonly Preferences preferences;
    private readonly IVehicleManagementService vehicleManagementService;
}
