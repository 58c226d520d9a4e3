using Microsoft.Maui;
using WelmeBex.AppCore.Services;
using WelmeBex.Maui.Dialogs;
using WelmeBex.Utilities.Help;
using WelmeBex.Utilities.Logging;
using WelmeBex.Utilities.Logging.Csv;
using WelmeBex.Utilities.Settings;

namespace OBDFusion.Pages.Settings;

public class LoggingSettingsPage : ContentPage
{
    /// <summary>
    /// Receives the preferences, logging manager and dialog and error services through the
    /// constructor.
    /// </summary>
    public LoggingSettingsPage(Preferences preferences, LoggingManager loggingManager, IDialogService dialogService,
        IErrorService errorService)
    {
    }

    /// <summary>
    /// Each handler takes the newly selected option from its control.
    /// </summary>
    private void OnSampleTimeChanged(SampleTime sampleTime)
    {
    }

    private void OnLoggingOptionToggled(bool value)
    {
    }

    private void OnLoggingTriggerChanged(LoggingTrigger trigger)
    {
    }

    private void OnLoggingControlChanged(LoggingControl control)
    {
    }

    private void OnTimeFormatChanged(CsvLogFileSettings.TimeFormat timeFormat)
    {
    }

    private void OnNumberOfDecimalsChanged(CsvLogFileSettings.NumberOfDecimals numberOfDecimals)
    {
    }
}
