/*
 * Defines the service identifiers that mark a Bluetooth LE adapter as detectable, a map from each
 * identifier to the records used to match a device by name, and the key and record types those
 * records are built from. The static constructor runs Initialize once, before DeviceFilters is
 * first used. DeviceKey equality compares its four name fields without regard to case.
 * DeviceRecordCopy joins a record's fields with the identifier it was listed under. ServiceUuids
 * resolves its identifiers once, when the type is initialized.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using App.Core;

namespace App.Bluetooth;
internal static partial class DeviceFilters
{
	static readonly string OBDBLELegacyAppService = @"0000FFF0-0000-1000-8000-00805F9B34FB";
	static readonly string OBDBLEAppService = @"E7810A71-73AE-499D-8C15-FAA9AEF0C3F2";
	static readonly string OBDBLEAppServiceDebug = @"321CF7A7-3DC7-4907-B7DD-5DD19582713F";
	static string configuredAppService;

	static List<DeviceKey> DeviceList { get; set; }

	/// <summary>
	/// Keyed by service identifier. The legacy entry matches on a looked-up name string. The newer
	/// entry uses its own identifier as the name match and sets UseExactDeviceName, which the
	/// legacy entry leaves false.
	/// </summary>
	static readonly FilterMap DetectableDevices = new FilterMap
	{
		{ OBDBLELegacyAppService, new DeviceRecord { AppService = OBDBLELegacyAppService, DeviceNameMatch = (string)ResourceLookup.ajrt() } },
		{ OBDBLEAppService, new DeviceRecord { AppService = OBDBLEAppService, DeviceNameMatch = OBDBLEAppService, UseExactDeviceName = true } }
	};

	/// <summary>
	/// Static field initializers run before this body, so DetectableDevices is already filled when
	/// Initialize runs.
	/// </summary>
	static DeviceFilters()
	{
		Initialize();
	}

	partial class FilterMap : IEnumerable
	{
		/// <summary>
		/// One identifier can hold several records, which is why Entries flattens the lists.
		/// </summary>
		readonly Dictionary<string, List<DeviceRecord>> _deviceDictionary = new();

		/// <summary>
		/// Yields each identifier paired with its whole record list, unlike Entries.
		/// </summary>
		public IEnumerator GetEnumerator()
		{
			return _deviceDictionary.GetEnumerator();
		}

		/// <summary>
		/// Lazily yields one pair per record. For example, an identifier holding two records
		/// produces two pairs with the same key.
		/// </summary>
		public IEnumerable<KeyValuePair<string, DeviceRecord>> Entries()
		{
			foreach ( var kvp in _deviceDictionary )
				foreach ( var device in kvp.Value )
					yield return new KeyValuePair<string, DeviceRecord>( kvp.Key, device );
		}
	}
}

internal partial class DeviceKey
{
	static readonly string DefaultName = (string)ResourceLookup.ajxw();
	static readonly string DefaultExpandedName = (string)ResourceLookup.ajxx();
	static readonly string DefaultPrefix = (string)ResourceLookup.ajxy();

	string _name;
	string _expandedName;
	string _deviceNamePrefix;
	string _searchKey;

	public override bool Equals( object obj )
	{
		// Ordinal and case-insensitive on all four fields, so a Name of "OBD" equals "obd" when
		// the other fields match too.
		return obj is DeviceKey other && string.Equals( Name, other.Name, StringComparison.OrdinalIgnoreCase ) && string.Equals( ExpandedName, other.ExpandedName, StringComparison.OrdinalIgnoreCase ) && string.Equals( DeviceNamePrefix, other.DeviceNamePrefix, StringComparison.OrdinalIgnoreCase ) && string.Equals( SearchKey, other.SearchKey, StringComparison.OrdinalIgnoreCase );
	}

	public override int GetHashCode()
	{
		// Hashes the space-joined fields with the same case-insensitive comparer, so keys that are
		// equal under Equals always hash equally.
		return StringComparer.OrdinalIgnoreCase.GetHashCode( $"{Name} {ExpandedName} {DeviceNamePrefix} {SearchKey}" );
	}
}

internal class DeviceRecord : DeviceKey
{
	public string AppService { get; set; }
	public string DeviceNameMatch { get; set; }
	public bool UseExactDeviceName { get; set; }
}

internal class DeviceRecordCopy : DeviceRecord
{
	/// <summary>
	/// Copies every inherited field, so the copy no longer depends on the source object's later
	/// property changes.
	/// </summary>
	internal DeviceRecordCopy( string appServiceId, DeviceRecord device )
	{
		AppServiceId = appServiceId;
		AppService = device.AppService;
		DeviceNameMatch = device.DeviceNameMatch;
		UseExactDeviceName = device.UseExactDeviceName;
		Name = device.Name;
		ExpandedName = device.ExpandedName;
		DeviceNamePrefix = device.DeviceNamePrefix;
		SearchKey = device.SearchKey;
	}

	public string AppServiceId { get; }
}

internal static class ServiceUuids
{
	internal static readonly string ServiceUuid = (string)ResourceLookup.ajxq();
	internal static readonly string CharacteristicUuid = (string)ResourceLookup.ajrn();
	internal static readonly string DescriptorUuid = (string)ResourceLookup.agra();
	internal static readonly string NotifyUuid = (string)ResourceLookup.ajxr();
	internal static readonly string WriteUuid = (string)ResourceLookup.agry();
	internal static readonly string ReadUuid = (string)ResourceLookup.ajxs();
	internal static readonly string IndicateUuid = (string)ResourceLookup.ajxt();
	internal static readonly string ManufacturerUuid = (string)ResourceLookup.ajxu();
	internal static readonly string BatteryUuid = (string)ResourceLookup.ajxv();
}
