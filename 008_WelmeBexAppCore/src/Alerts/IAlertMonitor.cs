/*
 * Exposes the alert configuration, its loading and saving, and test calls that notify simulated
 * alert changes.
 */
using WelmeBex.Utilities;

namespace WelmeBex.AppCore.Alerts;

public interface IAlertMonitor
{
   AlertConfiguration Configuration { get; }

   Task LoadConfigurationAsync();
   Task SaveConfigurationAsync();

   // For Testing:
   Task SimulateActiveAlertAsync();
   Task SimulateInactiveAlertAsync();
}
