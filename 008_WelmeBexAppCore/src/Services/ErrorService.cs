using WelmeBex.Core;
using WelmeBex.Core.Logging;
using WelmeBex.OBD2.Logging;
using WelmeBex.Utilities.Logging;
using WelmeBex.Utilities.Services;
using WelmeBex.Utilities.Settings;
using WelmeBex.Utilities.Temperature;
using WelmeBex.Utilities.Voltage;

namespace WelmeBex.AppCore.Services;

/// <summary>
/// An implementation of the <see cref="IErrorService" /> interface to provide logging of errors.
/// </summary>
public class ErrorService : IErrorService, IMessageLogService
{
    /// <summary>
    /// Constructor for the <see cref="ErrorService" /> class.
    /// </summary>
    /// <param name="preferences">The preferences data.</param>
    /// <param name="dialogService">The dialog service instance.</param>
    /// <param name="directoryService">The directory service instance.</param>
    /// <param name="appInformationService">The application information service instance.</param>
    public ErrorService(Preferences preferences, IDialogService dialogService, IDirectoryService directoryService, IAppInformationService appInformationService, IAppPlatformSettingsService appPlatformSettingsService)
    {
        this.preferences = preferences;
        this.dialogService = dialogService;
        this.directoryService = directoryService;
        this.appInformationService = appInformationService;
        this.appPlatformSettingsService = appPlatformSettingsService;
        // The logger is only created when the preference changes, so no debug logger exists until
        // IsDebugLoggingEnabledChanged fires; Logger stays null until then.
        preferences.IsDebugLoggingEnabledChanged += HandleDebugEnabledChanged;
    }

    /// <summary>
    /// The active debug logger.
    /// </summary>
    public IDebugLogger Logger => debugLogger;

    /// <summary>
    /// A value indicating whether the debug logging is enabled.
    /// </summary>
    public bool IsDebugLoggingEnabled => preferences.IsDebugLoggingEnabled;

    /// <summary>
    /// Add the error to the queue and debug error message.
    /// </summary>
    /// <param name="ex">The exception that specifies the error.</param>
    /// <param name="context">The additional context information.</param>
    public void LogError(Exception ex, string? context = null)
    {
        // With debug logging on, the user-facing label is softened to information rather than
        // error.
        string strAppCore = preferences.IsDebugLoggingEnabled ? LocalizedStrings.Instance.Strings["STR_Log_Information"] : LocalizedStrings.Instance.Strings["STR_Log_Error"];

        string messageTemplate = LocalizedStrings.Instance.Strings["STR_Log_ExceptionDetail"];

        string message = String.Format(messageTemplate, strAppCore, ex.Message);

        if (ex.Data.Count > 0)
        {
            // The extra data goes on a new line when the message already spans lines, otherwise
            // after a single space.
            string strAdditionalInfo = message.Contains(System.Environment.NewLine) ? Environment.NewLine : " ";

            List<string> keys = new(ex.Data.Keys.Count);

            foreach (object key in ex.Data.Keys)
            {
                keys.Add(key.ToString()!);
            }

            // Keys are sorted so the appended data appears in a stable order regardless of how the
            // exception stored it.
            keys.Sort();

            foreach (string key in keys)
            {
                // Keys that render as empty are skipped; entries are joined without separators,
                // e.g. "A:1B:2".
                if (!String.IsNullOrEmpty(key))
                {
                    strAdditionalInfo += String.Format("{0}:{1}", key, ex.Data[key]);
                }
            }

            message += strAdditionalInfo;
        }

        // The debug log receives the fuller exception text, while the user dialog below gets only
        // the shorter localized message.
        AddDebugMessage(ex.BuildMessageWithAdditionalInformation(), (preferences.IsDebugLoggingEnabled) ? DebugMessageType.Information : DebugMessageType.Alert);

        AddMessage(message);
        Count(ex);
    }

    /// <summary>
    /// A new watch counts the errors logged since the app started.
    /// </summary>
    public ErrorWatch AddWatch(string key, IErrorService.ErrorCategories[] categories)
    {
        lock (watches)
        {
            if (!watches.TryGetValue(key, out var watch))
            {
                watches[key] = watch = new ErrorWatch(categories);
                errorCategories.ForEach(watch.Count);
            }

            return watch;
        }
    }

    public event EventHandler<EventArgs<FailableOperationResult<object?>>>? ErrorAdded;

    /// <summary>
    /// The error counts in the watches of its category, then ErrorAdded tells of it.
    /// </summary>
    private void Count(Exception ex)
    {
        var category = ex is SaveFailedException saveFailed ? saveFailed.Category : IErrorService.ErrorCategories.General;
        lock (watches)
        {
            errorCategories.Add(category);
            foreach (var watch in watches.Values)
                watch.Count(category);
        }

        ErrorAdded?.Invoke(this, new(new FailableOperationResult<object?>.Failure(ex)));
    }

    /// <summary>
    /// Add the error to the queue and debug error message.
    /// </summary>
    /// <param name="ex">The exception that specifies the error.</param>
    public void LogError(Exception ex) => LogError(ex, null);

    /// <summary>
    /// Add a debug message to the debug logger.
    /// </summary>
    /// <param name="message">The message to add to the logger.</param>
    /// <param name="messageType">The message type.</param>
    public void AddDebugMessage(string message, DebugMessageType messageType = DebugMessageType.Error) => AddDebugMessage(new(message, messageType));

    /// <summary>
    /// Add a debug message to the debug logger.
    /// </summary>
    /// <param name="message">The debug message to add to the logger.</param>
    public void AddDebugMessage(DebugMessage message)
    {
        // The null-conditional call makes debug messages silently dropped while no logger is
        // running.
        Logger?.AddMessage(message);
    }

    /// <summary>
    /// Add a general message that should be displayed to the user.
    /// </summary>
    /// <param name="message">The message to add to the queue.</param>
    public void AddMessage(string message) => dialogService.DisplayOKAlert(LocalizedStrings.Instance.Strings["STR_Message_Information"], message);

    /// <summary>
    /// Add the error as a debug message and write it to standard out if debugging is enabled.
    /// </summary>
    /// <param name="ex">The exception that specifies the error.</param>
    /// <param name="context">The additional context information.</param>
    public void LogErrorDebug(Exception ex, string? context = null)
    {
        if (preferences.IsDebugLoggingEnabled)
        {
            string messageTemplate = LocalizedStrings.Instance.Strings["STR_Log_DebugException"];

            string message = String.Format(messageTemplate, Environment.MachineName, ex.Message, ex.StackTrace?.ToString());

            AddDebugMessage(ex.BuildMessageWithAdditionalInformation(), DebugMessageType.Information);

            Console.WriteLine(message);
        }
    }

    /// <summary>
    /// Shutdown the debug logger.
    /// </summary>
    public void Shutdown()
    {
        // Blocks until the logger is stopped and disposed, so the log file is closed and deleted
        // before shutdown continues.
        AsyncHelper.RunSync(async () => await HandleDebugEnabledChangedAsync(false));
    }

    /// <summary>
    /// async void is required by the event handler signature; exceptions here are not observed by
    /// the caller.
    /// </summary>
    private async void HandleDebugEnabledChanged(object? sender, BoolChangedEventArgs e)
    {
        await HandleDebugEnabledChangedAsync(e.Value);
    }

    private async Task HandleDebugEnabledChangedAsync(bool b)
    {
        string fieldLoggerDebugFilePath = Path.Combine(directoryService.AppDataDirectory, "FieldLoggerDebug.log");

        if (b)
        {
            // Any running logger is stopped and disposed before a new one is made, so two loggers
            // never write the same file.
            if (debugLogger != null)
            {
                await debugLogger!.StopAsync();

                debugLogger.Dispose();

                debugLogger = null!;
            }

            // The unit flags are copied from preferences at creation; later unit changes take
            // effect only after logging is toggled again.
            DebugLoggerSettings settings = new(appPlatformSettingsService.DebugLogMessageGroups,
                fieldLoggerDebugFilePath,
                appPlatformSettingsService.DebugLogTypes,
                10,
                appInformationService.AppName,
                appInformationService.Version,
                false)
            {
                UnitSystem = preferences.UnitSystem,
                UseFahrenheitUnits = preferences.TemperatureUnits == TemperatureUnits.Fahrenheit,
                AreVoltageValuesInVolts = preferences.VoltageUnits == VoltageUnits.Volts,
                AreAlcoholMixValuesInPercentages = preferences.AlcoholMixUnits == Primitives.AlcoholMixUnits.Percent,
                PressuresInPsi = preferences.PressureUnits == Pressure.PressureUnits.PSI,
                PressuresInBar = preferences.PressureUnits == Pressure.PressureUnits.Bar,
                EnableConsole = appPlatformSettingsService.IsDebugConsoleSupported,
                EnableTextFile = appPlatformSettingsService.IsTextFileLoggingSupported
            };

            debugLogger = new(settings);

            debugLogger.Start(false);
        }
        else
        {
            if (debugLogger != null)
            {
                await debugLogger!.StopAsync();

                debugLogger.Dispose();

                debugLogger = null!;

                // Disabling logging also deletes the log file, but only when a logger was running.
                if (File.Exists(fieldLoggerDebugFilePath))
                {
                    File.Delete(fieldLoggerDebugFilePath);
                }
            }
        }
    }

    /// <summary>
    /// Logs the error and shows it to the user.
    /// </summary>
    public Task ShowError(Exception ex, string? context = null)
    {
        LogError(ex, context);
        return Task.CompletedTask;
    }

    /// <summary>
    /// Logs an error that a step of the app ran into, and shows it to the user.
    /// </summary>
    public void NotifyError(Exception ex) => LogError(ex);

    /// <summary>
    /// Starts the debug logger when debug logging is on.
    /// </summary>
    public Task InitializeAsync() => HandleDebugEnabledChangedAsync(preferences.IsDebugLoggingEnabled);

    /// <summary>
    /// Turns debug logging on or off; the stored setting starts or stops the debug logger.
    /// </summary>
    public Task SetDebugLoggingEnabledAsync(bool enabled)
    {
        preferences.IsDebugLoggingEnabled = enabled;
        return Task.CompletedTask;
    }

    public void WriteMessage(string message) => Post(LogLevel.INFO, null, message);

    public void WriteException(string message, Exception exception) => Post(LogLevel.ERROR, null, $"{message}{Environment.NewLine}{exception.BuildMessageWithAdditionalInformation()}");

    public void LogMessage(string tag, string message) => Post(LogLevel.INFO, tag, message);

    /// <summary>
    /// Writes the message to the status messages and the debug log: errors as errors, warnings as
    /// alerts, the rest as information.
    /// </summary>
    public void Post(LogLevel level, string tag, string message)
    {
        string text = string.IsNullOrEmpty(tag) ? message : $"{tag}: {message}";
        Log.Instance.Add(text);
        AddDebugMessage(text,
            level == LogLevel.ERROR ? DebugMessageType.Error : level == LogLevel.WARN ? DebugMessageType.Alert : DebugMessageType.Information);
    }

    public void Write(string message) => Post(LogLevel.DEBUG, null, message);

    public void Error(Exception exception, object sender)
    {
        Post(LogLevel.ERROR, sender?.GetType().Name, exception.BuildMessageWithAdditionalInformation());
        Count(exception);
    }

    private readonly Preferences preferences;
    private readonly IDialogService dialogService;
    private readonly IDirectoryService directoryService;
    private readonly IAppInformationService appInformationService;
    private readonly IAppPlatformSettingsService appPlatformSettingsService;
    private DebugLogger? debugLogger;
    private readonly Dictionary<string, ErrorWatch> watches = [];
    private readonly List<IErrorService.ErrorCategories> errorCategories = [];
}
