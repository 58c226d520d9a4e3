namespace WelmeBex.Resources.Resources
{
    /// <summary>
    /// The texts of the cloud sync messages.
    /// </summary>
    public class Strings
    {
        public static string Exception_CloudSyncConnectCancelled => "Connecting to the cloud was cancelled.";

        public static string Exception_CloudSyncFailedToLogIn => "Failed to log in to the cloud.";
    }
}
