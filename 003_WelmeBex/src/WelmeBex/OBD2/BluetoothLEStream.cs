using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;
namespace WelmeBex.OBD2
{
	/// <summary>
	/// Wraps a BLE device as a Stream; incoming notification bytes are queued in a List buffer
	/// until they are read.
	/// </summary>
	internal class BluetoothLEStream : Stream
	{
		private IBluetoothLEDevice bluetoothLEDevice;

		private int readTimeout;

		private int writeTimeout;

		private List<byte> byteBuffer;

		public override int ReadTimeout
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
			}
		}

		public override int WriteTimeout
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
			}
		}

		public override bool CanRead
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return default(bool);
			}
		}

		public override bool CanSeek
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return default(bool);
			}
		}

		public override bool CanWrite
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return default(bool);
			}
		}

		public override long Length
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return default(long);
			}
		}

		public override long Position
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal BluetoothLEStream(IBluetoothLEDevice bluetoothLEDevice)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void Flush()
		{
		}

		/// <summary>
		/// Empties the queued incoming bytes so a new exchange does not read stale data.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void ClearInputBuffer()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void SetLength(long value)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void Write(byte[] buffer, int offset, int count)
		{
		}

		/// <summary>
		/// Event handler that appends received bytes to the buffer; it may run on a different
		/// thread from the reader.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void handleDataAvailable(object sender, ByteArrayEventArgs e)
		{
		}
	}
}
