/*
 * Registers and unregisters Android broadcast receivers against a context, with a flag for whether
 * each receiver is exported.
 */
using Android.Content;

namespace WelmeBex.OBD2.Interfaces
{
    public interface IBroadcastReceiverManager
    {
        Context Context { get; }

        void RegisterReceiver(BroadcastReceiver broadcastReceiver, IntentFilter intentFilter, bool isExported);
        void UnregisterReceiver(BroadcastReceiver broadcastReceiver);
    }
}
