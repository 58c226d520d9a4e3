using WelmeBex.Resources.General;

namespace WelmeBex.OBD2.Parameters;

/// <summary>
/// The texts that describe logged PIDs, read from the app's general strings by key.
/// </summary>
internal static class AppResources
{
    internal static class LogPIDDescriptions
    {
        /// <summary>
        /// The general string named by the key; null where the strings hold none, as for the
        /// other SAE PIDs, which have no description.
        /// </summary>
        internal static string GetString(string key) => Strings.Get(key);
    }
}
