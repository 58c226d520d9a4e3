/*
 * Pairs a ChannelOptions with a ConnectionSettings, both fixed at construction. Both are classes,
 * so the references themselves are stored and later changes to either object are seen through this
 * pair.
 */
using SQLite;
namespace Diagnostics
{
    public class SettingsPair
    {
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        readonly ChannelOptions channel;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        readonly ConnectionSettings connection;
        public SettingsPair(ChannelOptions channel, ConnectionSettings connection)
        {
            this.channel = channel;
            this.connection = connection;
        }
    }
}
