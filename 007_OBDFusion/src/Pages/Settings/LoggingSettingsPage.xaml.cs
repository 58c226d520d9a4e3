/*
 * Builds the field-logging settings as a list of preferences: an on/off switch and five pickers
 * over enum values. Each entry reads its current value from Preferences through a getter. It hands
 * the user's choice to a method here that writes the value back.
 */
using Microsoft.Maui;
using WelmeBex.AppCore.Services;
using WelmeBex.Utilities.Logging;
using WelmeBex.Utilities.Logging.Csv;
using WelmeBex.Utilities.Settings;

namespace OBDFusion.Pages.Settings;

public class LoggingSettingsPage : ContentPage
{
    public LoggingSettingsPage(Preferences preferences, LoggingManager loggingManager, IDialogService dialogService,
        IErrorService errorService)
    {
        // Assigned first, because the setter methods read this field rather than the constructor
        // parameter.
        this.preferences = preferences;
        Title = "Logging";
        Content = new PreferenceView(new PreferencePage(Title,
            new SwitchPreference { Title = "Logging", GetValue = () => preferences.IsFieldLoggingEnabled, SetValue = OnLoggingOptionToggled },
            new EnumPreference<SampleTime> { Title = "Sample Time", GetValue = () => (SampleTime)preferences.FieldLoggingFlushPeriod, SetValue = OnSampleTimeChanged },
            new EnumPreference<LoggingTrigger> { Title = "Start Logging", GetValue = () => preferences.FieldLoggingTrigger, SetValue = OnLoggingTriggerChanged },
            new EnumPreference<LoggingControl> { Title = "Logging Buttons", GetValue = () => preferences.FieldLoggingControl, SetValue = OnLoggingControlChanged },
            new EnumPreference<CsvLogFileSettings.TimeFormat> { Title = "Time Format", GetValue = () => preferences.FieldLoggingTimeFormat, SetValue = OnTimeFormatChanged },
            new EnumPreference<CsvLogFileSettings.NumberOfDecimals> { Title = "Decimals", GetValue = () => preferences.FieldLoggingNumberOfDecimals, SetValue = OnNumberOfDecimalsChanged }),
            dialogService, errorService);
    }

    private readonly Preferences preferences;

    private void OnSampleTimeChanged(SampleTime sampleTime)
    {
        // Stores the member's underlying number, the reverse of the cast in the getter.
        preferences.FieldLoggingFlushPeriod = (int)sampleTime;
    }

    private void OnLoggingOptionToggled(bool value)
    {
        preferences.IsFieldLoggingEnabled = value;
    }

    private void OnLoggingTriggerChanged(LoggingTrigger trigger)
    {
        preferences.FieldLoggingTrigger = trigger;
    }

    private void OnLoggingControlChanged(LoggingControl control)
    {
        preferences.FieldLoggingControl = control;
    }

    private void OnTimeFormatChanged(CsvLogFileSettings.TimeFormat timeFormat)
    {
        preferences.FieldLoggingTimeFormat = timeFormat;
    }

    private void OnNumberOfDecimalsChanged(CsvLogFileSettings.NumberOfDecimals numberOfDecimals)
    {
        preferences.FieldLoggingNumberOfDecimals = numberOfDecimals;
    }
}
