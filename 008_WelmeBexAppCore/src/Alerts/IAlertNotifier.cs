/*
 * Carries out an alert's actions when the alert activates or deactivates.
 */
using WelmeBex.Utilities;

namespace WelmeBex.AppCore.Alerts;

public interface IAlertNotifier
{
   Task NotifyAlertChangedAsync(AlertState alertState, AlertActionSettings actionSettings);
}
