namespace WelmeBex.OBD2.Parameters;

/// <summary>
/// The texts that describe logged PIDs. None ship with this library, so a description is its key.
/// </summary>
internal static class AppResources
{
    internal static class LogPIDDescriptions
    {
        internal static string GetString(string key) => key;
    }
}
