using System.Runtime.CompilerServices;
namespace WelmeBex.OBD2
{
	/// <summary>
	/// Driver for the wired accessory link; reads and writes go through an ExternalAccessoryStream.
	/// </summary>
	internal class AutomaticAdapterDriver : CommunicationDriver
	{
		private AutomaticAdapterSettings automaticAdapterSettings;

		private ExternalAccessoryStream adapterStream;

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal override void OpenCommunications()
		{
		}

		/// <summary>
		/// Receives the base ConnectionSettings type; this driver keeps an AutomaticAdapterSettings
		/// field for it.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal override void InitializeCommunicator(ConnectionSettings commSettings)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal override void ClearInputBuffer()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal override void SetTimeouts(int readTimeout, int writeTimeout)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal override void CloseCommunications()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void Dispose()
		{
		}

		internal override bool IsOpen
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return default(bool);
			}
		}

		internal override int ReadTimeout
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return default(int);
			}
		}

		internal override int WriteTimeout
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return default(int);
			}
		}
	}
}
