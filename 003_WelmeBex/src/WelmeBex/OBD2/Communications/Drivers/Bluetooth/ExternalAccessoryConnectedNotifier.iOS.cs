/*
 * Wraps an accessory connect notification: EnableNotifications registers byn with the default
 * NSNotificationCenter for EAAccessoryManager.DidConnectNotification and keeps the returned
 * observer token.
 */
using Foundation;
using System;
using System.Runtime.Versioning;

namespace WelmeBex.OBD2.Communications.Drivers.Bluetooth;
[SupportedOSPlatform("ios")]
[SupportedOSPlatform("maccatalyst")]
public class ExternalAccessoryConnectedNotifier
{
    private NSObject? externalAccessoryObserver;
    private EventHandler? externalAccessoryConnected;

    private void EnableNotifications()
    {
        externalAccessoryObserver = NSNotificationCenter.DefaultCenter.AddObserver(ExternalAccessory.EAAccessoryManager.DidConnectNotification,
                     byn);
    }

    private void DisableNotifications()
    {
    }

    /// <summary>
    /// Custom accessors keep subscribers in the private externalAccessoryConnected delegate, so
    /// code raising the event must invoke that field.
    /// </summary>
    public event EventHandler? ExternalAccessoryConnected
    {
        add
        {
            externalAccessoryConnected += value;
        }
        remove
        {
            externalAccessoryConnected -= value;
        }
    }

    void byn(NSNotification notification)
    {
    }

}
