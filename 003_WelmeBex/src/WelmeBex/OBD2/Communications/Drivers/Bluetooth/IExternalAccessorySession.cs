namespace WelmeBex.OBD2.Communications.Drivers.Bluetooth;

using Foundation;

/// <summary>
/// Represent a BT connection state by exposing its streams.
/// </summary>
public interface IExternalAccessorySession
{
	NSInputStream InputStream { get; }
	NSOutputStream OutputStream { get; }
	/// <summary>
	/// Callers check this before using the streams.
	/// </summary>
	bool IsOpen { get; }
	void Close();
}
