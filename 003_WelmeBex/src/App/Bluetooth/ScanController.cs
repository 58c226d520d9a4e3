/*
 * Creates one scanner lazily and keeps it. It runs the scanner's setup call, then scans only when
 * both readiness checks return true, and it returns the scan's Found flag. Dispose drops the
 * scanner, so the next call builds a new one.
 */
using System;
using System.Threading;
using System.Threading.Tasks;

namespace App.Bluetooth;
public partial class ScanController : IDisposable
{
	ScanSessionBase _bleBackingService;

	public ScanController( LogLevel.AdapterHandle logger )
	{
		_logger = logger;
	}

	public void Dispose()
	{
		_bleBackingService?.Dispose();
		_bleBackingService = null;
	}

	public async Task<bool> DiscoverDevice( ScanOptions options, CancellationToken token )
	{
		_bleBackingService = _bleBackingService ?? new BluetoothLeScanner( _logger );
		await _bleBackingService.__n59ddefcd09072c453de1cdaf();
		// The && operator short-circuits, so the second check is never awaited when the first one
		// returns false.
		var connectToDevice = ( await _bleBackingService.__n5eb9cb72f04480dff41c886e() ) && ( await _bleBackingService.__n8085e38b9310fee16b4d4048() );

		// Null options fall back to ScanOptions.Default.
		return connectToDevice && ( await _bleBackingService.__n1c0403a3fc1f9eb239858e8c( options ?? ScanOptions.Default, token ) ).Found;
	}

}
