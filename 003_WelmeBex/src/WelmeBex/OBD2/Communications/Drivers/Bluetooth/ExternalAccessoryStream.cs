namespace WelmeBex.OBD2.Communications.Drivers.Bluetooth;

#nullable enable

using ExternalAccessory;
using Foundation;
using CoreFoundation;
using System.Runtime.InteropServices;
using System.Runtime.Versioning;

[SupportedOSPlatform("ios10.0")]
[SupportedOSPlatform("maccatalyst10.0")]
internal class ExternalAccessoryStream : Stream, IStreamReadAll
{
	private readonly IExternalAccessorySession externalAccessorySession;
	private int availableInputStreamBytes = 0;
	private int outputStreamAvailableSpace = 0;

	internal ExternalAccessoryStream(IExternalAccessorySession accessorySession) => this.externalAccessorySession = accessorySession;

	/// <summary>
	/// Timeouts are accepted but ignored; reads and writes are driven by stream events instead.
	/// </summary>
	public override int ReadTimeout
	{
		set { }
	}

	public override int WriteTimeout
	{ 
		set { }
	}
	
	public void ClearInputBuffer()
	{
		System.Diagnostics.Debug.WriteLine($"{nameof(this.ClearInputBuffer)} Start");
		// Repeats while each 350 ms wait sees a HasBytesAvailable event, reading up to 1024 bytes
		// per pass, and stops on the first quiet wait or empty read.
		do
		{
			// Drain the stream as many times as we can.
			var notificationSentOnSeparateThreadEvent = new ManualResetEvent(false);

			EventHandler<NSStreamEventArgs>? inputStreamHandler = default;
			byte[] buffer = new byte[1024];
			nint bytesRead = 0;
		
			inputStreamHandler = delegate(object? sender, NSStreamEventArgs args)
			{
				if (args.StreamEvent == NSStreamEvent.HasBytesAvailable && sender is NSInputStream inputStream)
				{
					bytesRead = inputStream.Read(buffer, 1024);
					if (bytesRead == 0)
					{
						System.Diagnostics.Debug.WriteLine($"Found 0 Bytes in {nameof(this.ClearInputBuffer)} Read={buffer.Length}");
					}

					notificationSentOnSeparateThreadEvent.Set();
				}
			};

			// The stream must be open and scheduled on the current run loop before events can be
			// raised to the handler.
			this.externalAccessorySession.InputStream.Open();
			this.externalAccessorySession.InputStream.Schedule(NSRunLoop.Current, NSRunLoopMode.Default);

			this.externalAccessorySession.InputStream.OnEvent += inputStreamHandler;
			
			// Wait for stream data to drain to ensure the key-reading thread isn't dirty.
			// Delay 350 MS which is the typical BT (W-Bus?) delay between requests.
			bool isDrained = notificationSentOnSeparateThreadEvent.WaitOne(350);
			// The handler is detached every pass so a late event cannot touch a buffer from a
			// finished pass.
			this.externalAccessorySession.InputStream.OnEvent -= inputStreamHandler;

			if (!isDrained || bytesRead <= 0)
			{
				break;
			}
		} while (true);

		System.Diagnostics.Debug.WriteLine($"{nameof(this.ClearInputBuffer)} End");
	}

	public bool IsDataAvailable => this.availableInputStreamBytes > 0;

	public override void Write(byte[] buffer, int offset, int count)
	{
		ArraySegment<byte> arraySegment = new(buffer, offset, count);

		// Warn: arraySegment.Array, arraySegment.Offset
		GCHandle arrayHandle = GCHandle.Alloc(arraySegment.Array, GCHandleType.Pinned);

		// Get pointer to arrayHandle[arraySegment.Offset]
		IntPtr arrayOffsetPointer = Marshal.UnsafeAddrOfPinnedArrayElement(arraySegment.Array!, arraySegment.Offset);

		int remainingCount = count;
		do
		{
			this.waitForOutputStreamSpace();

			// Each pass asks for the remaining count; the native stream may accept fewer bytes, so
			// the pointer advances by what was actually written.
			nint wellFormedChunk = buffer.Length < remainingCount ? buffer.Length : remainingCount;
			int writtenByCount = (int)this.externalAccessorySession.OutputStream.Write(arrayOffsetPointer, (nuint)wellFormedChunk);
			if (writtenByCount < 0)
			{
				arrayHandle.Free();
				throw new IOException("The output stream reported a write error.");
			}
			remainingCount -= writtenByCount;
			arrayOffsetPointer = new(arrayOffsetPointer.ToInt64() + writtenByCount);

		} while (remainingCount > 0);

		// Must run after the loop; the pin lasts for the whole write.
		arrayHandle.Free();
	}

	private void waitForOutputStreamSpace()
	{
		// When space is already available no handler is attached and no wait happens.
		bool isOutputStreamInExpectedState = this.externalAccessorySession.OutputStream.HasSpaceAvailable();

		while (!isOutputStreamInExpectedState)
		{
				var mre = new ManualResetEvent(false);
				EventHandler<NSStreamEventArgs>? outputStreamHandler = default;

				outputStreamHandler = delegate(object? sender, NSStreamEventArgs args)
				{
					if (args.StreamEvent == NSStreamEvent.HasSpaceAvailable && sender is NSOutputStream)
					{
						isOutputStreamInExpectedState = true;

						mre.Set();
					}
				};

				this.externalAccessorySession.OutputStream.OnEvent += outputStreamHandler;
				// Blocks with no timeout until the output stream raises HasSpaceAvailable, unless space is already available.
				isOutputStreamInExpectedState = this.externalAccessorySession.OutputStream.HasSpaceAvailable() || mre.WaitOne(); // Force the hard wait thread to block until the RunLoop thead is ready.
				this.externalAccessorySession.OutputStream.OnEvent -= outputStreamHandler;
			} // While the output stream is in not availabel state
		}

	#region IStream

	/// <summary>
	/// The stream is forward-only; Length, Position, Flush and SetLength do nothing useful.
	/// </summary>
	public override bool CanRead { get; } = true;
	public override bool CanSeek { get; } = false;
	public override bool CanWrite { get; } = true;
	public override long Length { get; }
	public override long Position { get; set; }

	public override void Flush()
	{
	}

	public override void SetLength(long value)
	{
	}

	#endregion
}
