using System.Text;
using System.Text.RegularExpressions;

using WelmeBex.OBD2.Parameters;
using WelmeBex.Utilities;

namespace WelmeBex.AppCore.Alerts;

/// <summary>
/// Stores an Alert, its activation state and the messages to be shown to users when the Alert changes
/// from activated to deactivated or deactivated to activated states.
/// </summary>
public class AlertState
{
   private readonly string alertValue;

   public Alert Alert { get; }
   public bool IsActive { get; }

   /// <summary>
   /// Both messages are built once, when the state is created. {DateTime.Now} therefore holds the
   /// creation time, not the time the notification is shown.
   /// </summary>
   internal AlertState( Alert alert, bool isActive, string alertValue )
   {
      Alert = alert;
      IsActive = isActive;

      this.alertValue = alertValue;
      AlertMessage = GenerateAlertMessage();
      SpeechAlertMessage = GenerateSpeechAlertMessage();
   }

   public string AlertMessage { get; }
   public string SpeechAlertMessage { get; }

   #region AlertMessage Generation 

   private string GenerateAlertMessage()
   {
      string format = IsActive ? Alert.AlertActivatedFormat : Alert.AlertDeactivatedFormat;

      string message = ProcessAlertBaseMessage( format );

      return Regex.Unescape( message );
   }

   /// <summary>
   /// Returns null unless the Speak flag is set and there is spoken text to say.
   /// </summary>
   private string? GenerateSpeechAlertMessage()
   {
      if( ((Alert.ActionSettings.Actions & AlertActionType.Speak) == 0) || 
         string.IsNullOrEmpty( Alert.ActionSettings.SpokenText ) )
         return null;

      string format = Alert.ActionSettings.SpokenText; 

      string message = ProcessAlertBaseMessage( format );

      return Regex.Unescape( message );
   }
      
   /// <summary>
   /// The cast to PIDAlert throws InvalidCastException for any other Alert subtype. The literal two
   /// characters backslash and n become a real newline before Regex.Unescape runs.
   /// </summary>
   private string ProcessAlertBaseMessage( string format ) => 
      new StringBuilder( format )
         .Replace( "{Value}", alertValue )
         .Replace( "{Threshold}", ((PIDAlert)Alert).Threshold.ToString())
         .Replace( "{Alert.Name}", Alert.Name )
         .Replace( "{DateTime.Now}", DateTime.Now.ToString() )
         .Replace( "\\n", Environment.NewLine )
         .ToString();

   #endregion

   // Called by IAlertNotifier instances that handle alerts, to notify that the alert has been handled and its
   // processing has finished.
   internal void SetNotificationCompleted()
   {
      Alert.SetNotificationCompleted( IsActive );

   }
}
