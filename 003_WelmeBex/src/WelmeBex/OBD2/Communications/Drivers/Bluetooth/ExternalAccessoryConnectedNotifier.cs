namespace WelmeBex.OBD2.Communications.Drivers.Bluetooth;

/// <summary>
/// Notifies when an external accessory connects. Only Apple platforms have external accessories
/// (ExternalAccessoryConnectedNotifier.iOS.cs); elsewhere no notifier is created.
/// </summary>
public partial class ExternalAccessoryConnectedNotifier
{
    public static ExternalAccessoryConnectedNotifier? CreateAndStart() => null;

#pragma warning disable CS0067 // raised on Apple platforms only
    public event EventHandler? ExternalAccessoryConnected;
#pragma warning restore CS0067
}
