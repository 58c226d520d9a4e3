using System.IO;

namespace WelmeBex.OBD2
{
	/// <summary>
	/// Encapsulates communications over an IExternalAccessorySession.
	/// </summary>
	internal partial class ExternalAccessoryStream : Stream
	{
		#region Data Members

		/// <summary>
		/// The session supplies the input and output streams that this stream reads from and writes
		/// to.
		/// </summary>
		private IExternalAccessorySession externalAccessorySession;

		/// <summary>
		/// Timeouts are stored by the setters only; the overridden properties declare no getters.
		/// </summary>
		private int readTimeout;

		private int writeTimeout;

		#endregion

		#region Constructors

		/// <summary>
		/// Creates and initializes a new instance of the ExternalAccessoryStream class.
		/// </summary>
		/// <param name="accessorySession">The IExternalAccessorySession instance that encapsulates communications with the connected device.</param>
		internal ExternalAccessoryStream(IExternalAccessorySession accessorySession)
		{
		}

		#endregion

		#region Properties

		/// <summary>
		/// The read timeout value.
		/// </summary>
		public override int ReadTimeout
		{
			// Any value is stored as given, including zero or negative.
			set { readTimeout = value; }
		}

		/// <summary>
		/// The write timeout value.
		/// </summary>
		public override int WriteTimeout
		{
			set { writeTimeout = value; }
		}

		#endregion

		#region Commands

		/// <summary>
		/// Clears the input buffer.
		/// </summary>
		public void ClearInputBuffer()
		{

		}

		#endregion

		#region Queries

		/// <summary>
		/// Determines if there is data available to read.
		/// </summary>
		public bool IsDataAvailable { get; }

		#endregion

		#region Base class overrides

		/// <summary>
		/// Flushes all pending data to the hardware.
		/// </summary>
		public override void Flush()
		{

		}

		/// <summary>
		/// Sets the length the length of the current stream.
		/// </summary>
		/// <param name="value">The desired stream length in bytes.</param>
		public override void SetLength(long value)
		{

		}

		/// <summary>
		/// Writes data to the stream.
		/// </summary>
		/// <param name="buffer">The data to write to the stream.</param>
		/// <param name="offset">The starting point in <paramref name="buffer"/> to begin writing to the hardware.</param>
		/// <param name="count">The number of bytes to write to the hardware.</param>
		public override void Write(byte[] buffer, int offset, int count)
		{
		}

		/// <summary>
		/// Waits for space to be available in the circular buffer for the output stream.
		/// </summary>
		private void waitForOutputStreamSpace()
		{

		}

		#endregion

		#region Stream overrides

		/// <summary>
		/// Get-only with no initializer, so CanRead, CanSeek and CanWrite read false and Length
		/// reads 0.
		/// </summary>
		public override bool CanRead { get; }
		public override bool CanSeek { get; }
		public override bool CanWrite { get; }
		public override long Length { get; }
		/// <summary>
		/// Position is a plain auto-property and does not move with reads or writes.
		/// </summary>
		public override long Position { get; set; }


		#endregion
	}
}
