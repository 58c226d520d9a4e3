/*
 * Keeps the ConnectionManager it is given. Its two resource keys are resolved once, when the
 * nested ResourceKeys class is first initialised.
 */
using App.Core;
using Diagnostics;

namespace Configuration2
{
    public class SettingsProvider
    {
        private readonly ConnectionManager _connectionManager;

        public SettingsProvider(ConnectionManager connectionManager)
        {
            _connectionManager = connectionManager;
        }

        private static class ResourceKeys
        {
            internal static readonly string PrimaryKey = (string)ResourceLookup.PrimaryKey();
            internal static readonly string SecondaryKey = (string)ResourceLookup.SecondaryKey();
        }
    }
}
