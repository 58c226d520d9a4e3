/*
 * Supplies Toyota, Lexus and Scion enhanced diagnostics from a Toyota database, including coding.
 * Modules come straight from the database, and parameters, DTCs and customisation items are looked
 * up by each module's ECU id. Coding reads and writes use UDS read (0x22) and write (0x2E) by
 * identifier through the base Request. A write first reads the whole record at the write address,
 * replaces the item's bits and sends the whole record back. Whether a module is Phase 5 decides
 * historical-code support and the form of the read and clear messages.
 */
using WelmeBex.Enhanced.Toyota.Database;
using WelmeBex.Enhanced.Toyota.Tables;
using WelmeBex.OBD2.Communications;
using WelmeBex.OBD2.Communications.Channels;
using WelmeBex.OBD2.Parameters;
using WelmeBex.Enhanced.Common.Tables;
using WelmeBex.Enhanced.Toyota.Utilities;
using WelmeBex.OBD2.Logging;
using WelmeBex.OBD2.Messages;
using WelmeBex.OBD2.TroubleCodes;

namespace WelmeBex.OBD2.Enhanced.Toyota
{
    internal class ToyotaEnhancedDiagnosticProvider : EnhancedDiagnosticProvider
    {
        private static readonly string ToyotaName = "TOYOTA";
		private static readonly string LexusName = "LEXUS";
		private static readonly string ScionName = "SCION";
		private readonly ToyotaDatabase database;

		private static readonly string PIDResponseDataMapLookupCacheKey = "PIDResponseDataMapLookupCacheKey";
		private static readonly string WIDResponseDataMapLookupCacheKey = "WIDResponseDataMapLookupCacheKey";

		internal override string[] Manufacturers => new string[]
		{
			ToyotaEnhancedDiagnosticProvider.ToyotaName,
			ToyotaEnhancedDiagnosticProvider.LexusName,
			ToyotaEnhancedDiagnosticProvider.ScionName
		};

		internal override PIDType ProvidedPIDType => PIDType.ToyotaEnhanced;

        private class ModeA8ResponseDataMap
        {
            private readonly Dictionary<string, ResponseDataMap> responseMapByEcuAndAddress;

            internal IEnumerable<ResponseDataMap> Values => this.responseMapByEcuAndAddress.Values;

            internal bool TryGetValue<T>(string key, out T value) where T : ResponseDataMap
            {
                if(TryGetValue(key, out ResponseDataMap responseDataMap))
                {
                    value = responseDataMap as T;
                    return value != null;
                }

                value = null;
                return false;
            }
        }

        private class DidIndexSupportMap
        {
            private readonly byte[] responseBytes;
        }

        private string PlaceholderPIDManufacturerName => this.Manufacturers.FirstOrDefault();

        /// <summary>
        /// Marks this provider as supporting coding; GetAvailableCodings, ReadCodingSetting and
        /// WriteCodingSetting serve it.
        /// </summary>
        internal override bool SupportsCoding { get; } = true;

        internal ToyotaEnhancedDiagnosticProvider(ToyotaDatabase database, IVehicleDatabaseProxy vehicleDatabaseProxy, MessageLog messageLog, int[] vehicleYears, string featureIdentifier)
            : base(database, vehicleDatabaseProxy, messageLog, vehicleYears, featureIdentifier)
        {
            this.database = database;
        }

        internal override List<EnhancedModule> GetAvailableModules(WelmeBex.Enhanced.Common.Vehicle vehicle) =>
            this.database.GetModules((ToyotaVehicle)vehicle).Select(m => (EnhancedModule)new ToyotaEnhancedModule(m)).ToList();

        internal override List<EnhancedPID> GetAvailablePIDs(WelmeBex.Enhanced.Common.Vehicle vehicle, IList<EnhancedModule> modules)
        {
            var pids = new List<EnhancedPID>();
            foreach (var module in modules.OfType<ToyotaEnhancedModule>())
            {
                // Parameters are looked up by the module's ECU id, so two modules sharing an ECU
                // id get separate PIDs for the same parameters.
                foreach (var parameter in this.database.GetParameters(module.EcuId))
                {
                    var converter = new ToyotaParameterConverter(new WelmeBex.Enhanced.Toyota.Utilities.ParameterConverter(parameter));
                    var pid = new ToyotaEnhancedPID(parameter, module, this.PlaceholderPIDManufacturerName, converter, GetUnitCategory(parameter.UnitType));
                    module.Parameters.Add(pid);
                    pids.Add(pid);
                }
            }

            return pids;
        }

        /// <summary>
        /// The customisation items of each module, for every region.
        /// </summary>
        internal override IList<EnhancedCoding> GetAvailableCodings(WelmeBex.Enhanced.Common.Vehicle vehicle, IList<EnhancedModule> modules) =>
            modules.OfType<ToyotaEnhancedModule>()
                .SelectMany(module => this.database.GetCustomizationItems(module.EcuId, ToyotaRegion.None).Select(item => (EnhancedCoding)new ToyotaEnhancedCoding(item, module)))
                .ToList();

        /// <summary>
        /// Reads a customisation item's current setting from its module: the bits of its read
        /// location in the module's reply to a read of the read address.
        /// </summary>
        internal IEnhancedCodingSetting ReadCodingSetting(ScanTool scanTool, Channel channel, ToyotaEnhancedCoding coding)
        {
            var item = coding.CustomizationItem;
            // An item that cannot be read gives null without a request, and ActiveSetting is left
            // as it was.
            if (!item.CanReadValue)
            {
                return null;
            }

            // A read address of 0x1234 gives the request 22 12 34.
            var reply = this.Request(scanTool, channel, coding.Module, 0x22, (byte)(item.ReadAddress >> 8), (byte)item.ReadAddress);
            if (reply == null)
            {
                // With no positive reply, ActiveSetting is left as it was.
                return null;
            }

            // The three echo bytes (0x62 and the two address bytes) are skipped before the item's
            // converter reads the setting, which is kept as the active one.
            coding.ActiveSetting = new CustomizationItemConverter(item).GetSetting(reply.AsSpan(3));
            return coding.ActiveSetting;
        }

        /// <summary>
        /// Writes a setting of a customisation item: its write bits in the data read from its write
        /// address take the setting's value, and the data are written back by UDS service 2E. The
        /// result holds the settings before and after, or why the module refused.
        /// </summary>
        internal SetCodingResult WriteCodingSetting(ScanTool scanTool, Channel channel, ToyotaEnhancedCoding coding, IEnhancedCodingSetting setting)
        {
            var item = coding.CustomizationItem;
            // The previous setting is whatever was last read or written, and null if neither
            // happened.
            var result = new SetCodingResult(coding) { PreviousSetting = coding.ActiveSetting };
            byte high = (byte)(item.WriteAddress >> 8), low = (byte)item.WriteAddress;
            var current = this.Request(scanTool, channel, coding.Module, 0x22, high, low);
            // The reply must cover the three echo bytes plus the write bytes. For example, a start
            // index of 2 and 2 bytes need at least 7 reply bytes.
            if (current == null || current.Length < 3 + item.WriteStartByteIndex + item.WriteNumberOfBytes)
            {
                result.FailedErrorMessage = "The module did not give the setting's current data.";
                return result;
            }

            // Only the record after the echo is kept; it is changed in place and sent back whole,
            // so bytes outside the item keep their current values.
            var data = current.Skip(3).ToArray();
            long raw = WelmeBex.Enhanced.Common.Utilities.RawValue.Read(data, item.WriteStartByteIndex, item.WriteNumberOfBytes);
            // The bit count is at least 1. For example, 3 bits starting at bit 4 give ((1 << 3) -
            // 1) << 4 = 0x70.
            long mask = ((1L << Math.Max(1, item.WriteNumberOfBits)) - 1) << item.WriteStartBitIndex;
            // Clears the item's bits and puts the setting's value there; bits of the value outside
            // the mask are dropped. For example, raw 0xF5, value 2 and mask 0x70 give 0x85 | 0x20
            // = 0xA5.
            raw = (raw & ~mask) | (((long)setting.Value << item.WriteStartBitIndex) & mask);
            // Writes the value back with the last byte first, lowest byte last. For example,
            // 0x12A5 over 2 bytes at index 1 sets data[2] = 0xA5 and data[1] = 0x12.
            for (var i = item.WriteNumberOfBytes - 1; i >= 0; i--, raw >>= 8)
            {
                data[item.WriteStartByteIndex + i] = (byte)raw;
            }

            // Any positive reply to 2E hi lo plus the record counts as success.
            result.Succeeded = this.Request(scanTool, channel, coding.Module, new byte[] { 0x2E, high, low }.Concat(data).ToArray()) != null;
            if (result.Succeeded)
            {
                result.NewSetting = setting;
                // The active setting changes only after the module accepts the write.
                coding.ActiveSetting = setting;
            }
            else
            {
                result.FailedErrorMessage = "The module refused the new setting.";
            }

            return result;
        }

        /// <summary>
        /// Tester present, without a reply.
        /// </summary>
        internal override VehicleMessage GetKeepaliveMessage(Channel channel, EnhancedModule module) => new VehicleMessage(0x3E, 0x80);

        /// <summary>
        /// Only Phase 5 modules report historical codes; the cast throws for a non-Toyota module.
        /// </summary>
        internal override bool SupportsHistoricalCodes(EnhancedModule module) => ((ToyotaEnhancedModule)module).IsPhase5;

        internal override IList<TroubleCode> ReadTroubleCodes(Channel channel, ScanTool scanTool, EnhancedModule module, EnhancedReadCodeOptions readCodeOptions, IDtcDescriptionProvider descriptionProvider)
        {
            var dtcs = this.database.GetDTCs(((ToyotaEnhancedModule)module).EcuId);
            // Phase 5 is passed in the flag position that the other providers fill with their UDS
            // check.
            return this.ReadTroubleCodes(channel, scanTool, module, readCodeOptions, ((ToyotaEnhancedModule)module).IsPhase5, dtcs.Select(d => (d.Code, d.Description)), descriptionProvider);
        }

        /// <summary>
        /// Phase 5 selects the same clear-codes form that the UDS flag selects elsewhere.
        /// </summary>
        internal override VehicleMessage GetClearCodesMessage(Channel channel, EnhancedModule module) => ClearCodesMessage(((ToyotaEnhancedModule)module).IsPhase5);

        protected override PID LoadPlaceholderPID(UniqueId placeholderId) => this.CreatePlaceholderPID(placeholderId, this.PlaceholderPIDManufacturerName);
    }
}
