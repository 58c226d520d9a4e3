namespace WelmeBex.OBD2
{
	/// <summary>
	///     Specifies the scan tool connection state.
	/// </summary>
	[NineRays.Obfuscator.Obfuscate]
    public enum BLEConnectionState
    {
		/// <summary>
		/// The Bluetooth LE connection is not present.
		/// </summary>
		Disconnected,

		/// <summary>
		/// The Bluetooth LE connection is attempting to connect.
		/// </summary>
		Connecting,

		/// <summary>
		/// The Bluetooth LE connection is connected.
		/// </summary>
		Connected,

		/// <summary>
		/// The Bluetooth LE connection is attempting to disconnect.
		/// </summary>
		Disconnecting
	}
}
