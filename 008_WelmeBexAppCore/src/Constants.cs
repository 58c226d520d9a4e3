namespace WelmeBex.AppCore;

public static class Constants
{
    /// <summary>
    /// The state of the account-bound dashboard database. The app keeps its dashboards on the
    /// device (simple dashboard management), so nothing opens that database here.
    /// </summary>
    public static class BackendStateInfo
    {
        public static bool IsDatabaseInitialized { get; internal set; }
    }
}
