/*
 * Runs one timed advertisement scan at a time. A collector subscribes to the global
 * AdvertisementReceived event, a scan starts, and the code waits for the timeout or for
 * cancellation. It then stops the scan, unsubscribes, and returns every device collected along
 * with whether any device matched. The Discovering flag rejects overlapping calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

using InTheHand.Bluetooth;

namespace App.Bluetooth;
internal partial class BluetoothLeScanner : ScanSessionBase, IDisposable
{
	internal BluetoothLeScanner( LogLevel.AdapterHandle logger )
	{
		_logger = logger;
	}

	bool Discovering { get; set; }

	public void Dispose()
	{
	}

	sealed partial class PredicateCache
	{
		public static readonly PredicateCache Instance = new PredicateCache();
		public static Func<DeviceIdentity, bool> MatchPredicate;
	}

	sealed class ScanClosure
	{
		public ScanOptions options;
		public CancellationToken cancellationToken;
		public BluetoothLeScanner scanner;

		internal async Task<ScanResult> RunAsync()
		{
			var collector = new ScanCollector
			{
				parent = this,
				logger = options.ReportUpdates || options.LogUpdates ? new TaskExtensions.ScanLogger() : null,
				discovered = new HashSet<DeviceIdentity>()
			};

			// The collector subscribes before the scan starts, so the first advertisements are not
			// lost. The outer finally removes the handler even if starting the scan throws,
			// because the event is static and a leftover handler would keep receiving.
			InTheHand.Bluetooth.Bluetooth.AdvertisementReceived += collector.OnAdvertisementReceived;

			try
			{
				var bluetoothLEScan = await InTheHand.Bluetooth.Bluetooth.RequestLEScanAsync( new BluetoothLEScanOptions { KeepRepeatedDevices = false } );

				// When the scan does not become active, the code skips the wait and returns
				// whatever was collected.
				if ( bluetoothLEScan.Active )
				{
					try
					{
						// A cancellation surfacing as TaskCanceledException is swallowed, so a
						// cancelled scan still returns the devices gathered so far.
						await WaitForScanAsync( collector.logger, cancellationToken, options.Timeout ).ConfigureAwait( false );
					}
					catch ( TaskCanceledException )
					{
					}
					finally
					{
						bluetoothLEScan.Stop();
					}
				}
			}
			finally
			{
				InTheHand.Bluetooth.Bluetooth.AdvertisementReceived -= collector.OnAdvertisementReceived;
			}

			// The match predicate is created on first use and cached in a static field for later
			// scans.
			return new ScanResult( collector.discovered.ToList(), collector.discovered.Any( PredicateCache.MatchPredicate ?? ( PredicateCache.MatchPredicate = PredicateCache.Instance.IsMatch ) ) );
		}
	}

	sealed partial class ScanCollector
	{
		public HashSet<DeviceIdentity> discovered;
		public ScanClosure parent;
	}

	public override async Task<ScanResult> __n1c0403a3fc1f9eb239858e8c( ScanOptions options, CancellationToken token )
	{
		if ( options == null ) throw new ArgumentNullException( @"serviceInterface" );
		if ( Discovering ) throw new InvalidOperationException( "Device is already being discovered" );

		// The flag is cleared in finally, so a scan that throws does not block later calls.
		Discovering = true;

		try
		{
			var result = await ScanForDevicesAsync( options, token );

			// Per-device details are logged only when the logger reports that it is enabled.
			if ( _logger?.__nbce77acf8e94c62174712c96() == true )
			{
				foreach ( var ecu in result.DetectedDevices )
					_logger?.__naad0f95b9227077d032836cc( string.Format( "Discovered OBD BLE Device-> {0}    Name-> {1}    Id-> {2}", ecu.DeviceProtocolId, ecu.Name, ecu.DeviceId, ecu.ProtocolNumber ), LogLevel.LogLevel.Debug );
			}

			return result;
		}
		finally
		{
			Discovering = false;
		}
	}
}
