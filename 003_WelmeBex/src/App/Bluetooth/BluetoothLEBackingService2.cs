/*
 * Holds the scan options and scan result types, a descriptor for a found device, a stream that
 * sends writes to a notification source and listens to that source's data events, and the event
 * arguments carrying received bytes.
 */
using System;
using System.Collections.Generic;

using App.Core;

using Results;

namespace App.Bluetooth;
public partial class ScanOptions
{
	public Action<ScanUpdate> OnUpdate { get; set; }

	public string DeviceNameFilter { get; set; }

	public bool FilterDuplicates { get; set; } = true;

	/// <summary>
	/// The default of 10000 is handed to the scan wait as its timeout.
	/// </summary>
	public int Timeout { get; set; } = 10000;
}

public class ScanResult
{
	internal ScanResult( List<DeviceIdentity> detectedDevices, bool found )
	{
		DetectedDevices = detectedDevices;
		Found = found;
	}

	public List<DeviceIdentity> DetectedDevices { get; }

	public bool Found { get; }
}

public class DeviceDescriptor : ConnectionResult
{
	static readonly string DefaultLabel = (string)ResourceLookup.ajxn();

	public DeviceDescriptor( string id, string name, DeviceKind kind )
	{
		Id = id;
		Name = name;
		Kind = kind;
	}

	DeviceDescriptor()
	{
	}

	public string Id { get; set; }

	public string Name { get; set; }

	/// <summary>
	/// The property has no setter, so the parameterless constructor leaves Kind as Unknown.
	/// </summary>
	public DeviceKind Kind { get; } = DeviceKind.Unknown;
}

internal partial class NotificationStream : StreamBase
{
	NotificationSource _source;

	internal NotificationStream( NotificationSource source ) : base( true )
	{
		_source = source;
		// The stream subscribes here, and Dispose unsubscribes.
		_source.DataReceived += OnDataReceived;
	}

	public override int ReadTimeout { get; set; }

	public override int WriteTimeout { get; set; }

	public override void Write( byte[] buffer, int offset, int count )
	{
		// The requested range is copied before it is handed to the source. After Dispose, _source
		// is null, so writes do nothing.
		_source?.__n4579e17fc3a01596855e57a7( StreamBase.CopyRange( buffer, offset, count ) );
	}

	protected override void Dispose( bool disposing )
	{
		base.Dispose( disposing );

		// Taking the field and nulling it means the handler is removed only once, and a repeated
		// Dispose does nothing further.
		var source = _source;
		_source = null;

		if ( source != null )
		{
			source.DataReceived -= OnDataReceived;
		}
	}
}

public class DataReceivedEventArgs : EventArgs
{
	public DataReceivedEventArgs( byte[] data )
	{
		Data = data;
	}

	public byte[] Data { get; }
}
