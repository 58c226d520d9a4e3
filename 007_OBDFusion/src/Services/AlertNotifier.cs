/*
 * Runs the actions that an alert's settings switch on, one after another in a fixed order:
 * notification, dialog, vibration, trip event, then speech. Each awaited step finishes before the
 * next one starts.
 */
using WelmeBex.AppCore.Alerts;
using WelmeBex.AppCore.Notifications;
using WelmeBex.AppCore.Services;
using WelmeBex.Utilities.TripManagement;

namespace OBDFusion.Services;

/// <summary>
/// Carries out an alert's actions on MAUI: a notification, a dialog, vibration, speech and an event
/// of the current trip.
/// </summary>
public sealed class AlertNotifier(INotificationService notificationService, IDialogService dialogService, ITripManager tripManager) : IAlertNotifier
{
    public async Task NotifyAlertChangedAsync(AlertState alertState, AlertActionSettings actionSettings)
    {
        if (actionSettings.DisplayNotification)
        {
            await notificationService.ShowLocalNotificationAsync(new Notification
            {
                Identifier = alertState.Alert.GetHashCode(),
                Title = alertState.Alert.Name,
                Body = alertState.AlertMessage,
                Category = nameof(Alert),
                Importance = NotificationImportance.High
            });
        }

        // The dialog shows only while the alert is active. It is awaited until the user dismisses
        // it, so vibration, the trip event and speech all wait for that.
        if (actionSettings.DisplayOrCloseDialog && alertState.IsActive)
            await dialogService.DisplayOKAlert(alertState.Alert.Name, alertState.AlertMessage);

        if (actionSettings.Vibrate)
            Vibration.Default.Vibrate();

        if (actionSettings.AddTripEvent)
            tripManager.CreateEvent();

        // Speech is not switched by the settings: any state that carries a speech message is
        // spoken.
        if (alertState.SpeechAlertMessage is not null)
            await TextToSpeech.Default.SpeakAsync(alertState.SpeechAlertMessage);
    }
}
