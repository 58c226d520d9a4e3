namespace WelmeBex.AppCore.Actions;

public partial class UserInitiatedActionHandler
{
   /// <summary>
   /// The CSV log writes the PIDs' values.
   /// </summary>
   private bool IsValueLogging => loggingManager.IsLoggingCsv;

   /// <summary>
   /// The app writes no command-sequence log; the CSV log is its one value log.
   /// </summary>
   private bool IsSequenceLogging => false;
}
