/*
 * Watches for an external accessory to connect and signals a waiting task when one arrives while a
 * connection is set up but not yet open. RegisterForConnectNotification adds a notification-center
 * observer and turns on accessory manager notifications. The first qualifying connect event sets
 * the task result and undoes both steps. Dispose also undoes them. The isRegistered flag stops
 * registering or unregistering from running twice.
 */
namespace WelmeBex.OBD2.Communications.Drivers.Bluetooth;

#nullable enable

using Foundation;
using System.Diagnostics;
using System.Runtime.Versioning;
using ExternalAccessory;

/// <summary>
/// Utility class responsible for notifying when accessory is connected and disconnected.
/// </summary>
[SupportedOSPlatform("ios")]
[SupportedOSPlatform("maccatalyst")]
internal class ExternalAccessoryNotificationHelper : IDisposable
{
	private NSObject? externalAccessoryObserver;
	private bool isRegistered;
	private readonly TaskCompletionSource<bool> taskCompletionSource;

	internal void RegisterForConnectNotification()
	{
		if (!this.isRegistered)
		{
			if (this.externalAccessoryObserver is null)
			{
				this.externalAccessoryObserver = NSNotificationCenter.DefaultCenter.AddObserver(EAAccessory.DidConnectNotification, this.onAccessoryConnected);
			}

			EAAccessoryManager.SharedAccessoryManager.RegisterForLocalNotifications();
			this.isRegistered = true;
		}
	}

	#pragma warning disable IDE0060 // parameter notification is required by event handler.

	private void onAccessoryConnected(NSNotification notification)
	{
		if (notification.Object is EAAccessory accessory)
		{
			Debug.WriteLine($"onAccessoryConnected for {accessory.SerialNumber}({accessory.HardwareRevision}) - {accessory.Name}({accessory.ModelNumber}) - {accessory.FirmwareRevision}");

			// The task completes only while connection info exists and no connection is open; any
			// other connect event is only logged.
			if (WelmeBexOBD2Library.ConnectionInfo is not null && !WelmeBexOBD2Library.IsConnected)
			{
				this.taskCompletionSource.TrySetResult(true);
				this.disableExternalAccessoryNotifications();
			}
		}
	}

	#pragma warning restore IDE0060

	private void disableExternalAccessoryNotifications()
	{
		if (this.isRegistered)
		{
			if (this.externalAccessoryObserver is not null)
			{
				NSNotificationCenter.DefaultCenter.RemoveObserver(this.externalAccessoryObserver);
	
				// The observer is removed before it is disposed and cleared, so a later
				// registration creates a fresh one.
				this.externalAccessoryObserver.Dispose();
				this.externalAccessoryObserver = null;
			}

			EAAccessoryManager.SharedAccessoryManager.UnregisterForLocalNotifications();
			this.isRegistered = false;
		}
	}

	public void Dispose()
	{
		this.disableExternalAccessoryNotifications();
	}
}
