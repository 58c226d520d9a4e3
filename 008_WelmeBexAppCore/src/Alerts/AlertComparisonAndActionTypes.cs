/*
 * Lists the threshold comparisons a PID alert can use, and the actions, combinable as bit flags,
 * that run when an alert changes.
 */
using WelmeBex.OBD2.Parameters;
using WelmeBex.Utilities;
using WelmeBex.Utilities.Settings;

namespace WelmeBex.AppCore.Alerts;

public enum AlertThresholdComparison
{
   /// <summary>
   /// AlertMonitor evaluates this as &gt;=, so a reading equal to the threshold already activates
   /// the alert.
   /// </summary>
   [System.ComponentModel.Description(">")]  GreaterThan,
   [System.ComponentModel.Description("<")]  LessThan,
   [System.ComponentModel.Description("=")]  EqualTo,
   [System.ComponentModel.Description("≠")]  NotEqualTo
}

[Flags]
public enum AlertActionType
{
   None = 0,
   DisplayNotification = 1,
   DisplayOrCloseDialog = 2,
   Vibrate = 4,
   Speak = 8,
   PlaySound = 16,
   AddTripEvent = 32
}
