using System.Runtime.CompilerServices;
namespace WelmeBex.OBD2
{
	/// <summary>
	/// Communicator for the vendor device kit; it derives from CachedCommunicator rather than using
	/// a CommunicationDriver.
	/// </summary>
	internal class VinliCommunicator : CachedCommunicator
	{
		private VinliConnectionSettings vinliConnectionSettings;

		private bool cancelConnect;

		internal bool FatalConnectionErrorOccurred
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return default(bool);
			}
		}

		internal override string AdapterName
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return default(string);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal override void SetObdProtocol(CommunicationProtocol obdProtocol)
		{
		}

		/// <summary>
		/// Both flags default so that a plain call resets the scan tool and is treated as not
		/// user-initiated.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal override void Disconnect(bool resetScantool = true, bool isUserDisconnecting = false)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal override void CancelConnect()
		{
		}

		/// <summary>
		/// Takes CachedConnectionSettings; VinliConnectionSettings is the subtype that carries the
		/// device observer.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal override void ConnectInterface(InterfaceCommunicationType interfaceCommunicationType, CachedConnectionSettings connectionSettings, CommunicationSettings communicationSettings)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void LogConnectionMessage(string message)
		{
		}
	}
}
