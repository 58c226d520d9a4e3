using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Resources;
using WelmeBex.Enhanced.Common;
using WelmeBex.Enhanced.Common.Database;
using WelmeBex.Enhanced.Common.Tables;
using WelmeBex.OBD2.Communications.Channels;
using WelmeBex.OBD2.Logging;
using WelmeBex.OBD2.Messages;
using WelmeBex.OBD2.Parameters;
using WelmeBex.OBD2.Parameters.Decoders;
using WelmeBex.OBD2.TroubleCodes;
using WelmeBex.DtcDatabase;
using WelmeBex.OBD2.Communications;
using WelmeBex.OBD2.Responses;
using WelmeBex.OBD2.Units;
using WelmeBex.OBD2.Resources;

namespace WelmeBex.OBD2.Enhanced
{
    /// <summary>
    /// Base class that has the methods needed to implement an Enhanced Diagnostic provider. This is focused on a single vehicle manufacturer.
    /// </summary>
    internal abstract class EnhancedDiagnosticProvider
    {
        private readonly EnhancedDatabase database;
        /// <summary>
        /// Volatile counter of open users of the shared database, changed under
        /// databaseOpenSyncLock so it closes only when the count drops to zero.
        /// </summary>
        private volatile int databaseOpenCount;
        private readonly object databaseOpenSyncLock = new object();
        protected readonly IVehicleDatabaseProxy VehicleDatabaseProxy;
        protected readonly MessageLog messageLog;
        private readonly int[] vehicleYears;
        private readonly string featureIdentifier;
        /// <summary>
        /// Serialises LoadPlaceholderPID calls, which subclasses implement.
        /// </summary>
        private readonly object placeholderPidLoaderLock = new object();
        private IEnhancedDiagnosticLicenseInterfaceRestriction interfaceLicenseRestriction;
        private Action<PromptUserForApprovalData> promptUserForApprovalResponder;

        protected EnhancedDiagnosticProvider(EnhancedDatabase database, IVehicleDatabaseProxy vehicleDatabaseProxy, MessageLog messageLog, int[] vehicleYears, string featureIdentifier)
        {
            this.database = database;
            VehicleDatabaseProxy = vehicleDatabaseProxy;
            this.messageLog = messageLog;
            this.vehicleYears = vehicleYears;
            this.featureIdentifier = featureIdentifier;
        }

        internal EnhancedDatabase Database => database;

        /// <summary>
        /// Whether the provider's modules take Toyota's one-byte addressing over CAN.
        /// </summary>
        internal virtual bool SupportsToyotaAddressingModeOverCAN => false;

        /// <summary>
        /// Opens the shared database for one more user; the first user opens it and checks that it
        /// is new enough for this software.
        /// </summary>
        internal void OpenDatabase()
        {
            lock (databaseOpenSyncLock)
            {
                if (databaseOpenCount == 0)
                {
                    database.Open();
                    if (!database.IsDatabaseCompatible)
                    {
                        database.Close();
                        throw new IncompatibleDiagnosticDatabaseVersionException(true, EnhancedDiagnosticDatabaseOlderThanApplicationWarningMessage);
                    }
                }

                databaseOpenCount++;
            }
        }

        /// <summary>
        /// Releases one user of the shared database; the last one closes it.
        /// </summary>
        internal void CloseDatabase()
        {
            lock (databaseOpenSyncLock)
            {
                if (databaseOpenCount > 0 && --databaseOpenCount == 0)
                {
                    database.Close();
                }
            }
        }

        /// <summary>
        /// Sends a request to the module on the channel and gives the module's positive reply, or
        /// null when it gives none.
        /// </summary>
        internal byte[] Request(ScanTool scanTool, Channel channel, EnhancedModule module, params byte[] payload)
        {
            var response = Send(scanTool, channel, module, payload);
            if (!response.HasData)
            {
                return null;
            }

            var data = response.Data.Data;
            var replies = data.TryGetValue(module.ResponseAddress, out var moduleReplies) ? moduleReplies : data.Values.First();
            return replies.FirstOrDefault(reply => reply.Length > 0 && reply[0] == (byte)(payload[0] + 0x40));
        }

        private VehicleResponse Send(ScanTool scanTool, Channel channel, EnhancedModule module, byte[] payload)
        {
            var message = new VehicleMessage(new EnhancedNetwork.OBDHeaderProvider(this, module, channel).GetHeader(payload), payload);
            lock (scanTool.Communicator.CommLock)
            {
                return scanTool.Communicator.ReadData(channel, message, module.Address);
            }
        }

        /// <summary>
        /// Whether the module answers a tester present from its own address, even by refusing it.
        /// </summary>
        internal bool IsModuleResponding(ScanTool scanTool, Channel channel, EnhancedModule module)
        {
            var data = Send(scanTool, channel, module, new byte[] { 0x3E, 0x00 }).Data;
            return data.Data.ContainsKey(module.ResponseAddress) || data.NegativeResponses.ContainsKey(module.ResponseAddress);
        }

        /// <summary>
        /// Reads the module's codes over UDS or KWP2000. Each is described from the manufacturer's
        /// trouble codes, else by the app's description provider.
        /// </summary>
        protected IList<TroubleCode> ReadTroubleCodes(Channel channel, ScanTool scanTool, EnhancedModule module, EnhancedReadCodeOptions options, bool isUDS, IEnumerable<(string Code, string Description)> dtcs, IDtcDescriptionProvider descriptionProvider)
        {
            using var descriptions = new ManufacturerDtcDescriptions(dtcs, descriptionProvider);
            return isUDS ? ReadUDSTroubleCodes(channel, scanTool, module, options, descriptions) : ReadKWPTroubleCodes(channel, scanTool, module, descriptions);
        }

        /// <summary>
        /// Descriptions by code from the manufacturer's data, falling back on another provider.
        /// </summary>
        private sealed class ManufacturerDtcDescriptions : IDtcDescriptionProvider
        {
            private readonly Dictionary<string, string> descriptions;
            private readonly IDtcDescriptionProvider fallback;

            internal ManufacturerDtcDescriptions(IEnumerable<(string Code, string Description)> dtcs, IDtcDescriptionProvider fallback)
            {
                descriptions = dtcs.Where(d => d.Code != null).GroupBy(d => d.Code).ToDictionary(g => g.Key, g => g.First().Description);
                this.fallback = fallback;
            }

            public string GetDtcDescription(string dtc, DtcFormat dtcFormat, byte failureType) =>
                descriptions.TryGetValue(dtc, out var description) ? description : fallback?.GetDtcDescription(dtc, dtcFormat, failureType);

            public void Dispose()
            {
            }
        }

        /// <summary>
        /// Clears every group of codes: UDS group FFFFFF, KWP2000 group FF00.
        /// </summary>
        protected static VehicleMessage ClearCodesMessage(bool isUDS) =>
            isUDS ? new VehicleMessage(0x14, 0xFF, 0xFF, 0xFF) : new VehicleMessage(0x14, 0xFF, 0x00);

        /// <summary>
        /// Tester present: UDS asks for no reply, KWP2000 for one.
        /// </summary>
        protected static VehicleMessage TesterPresentMessage(bool isUDS) => new VehicleMessage(0x3E, isUDS ? (byte)0x80 : (byte)0x01);

        /// <summary>
        /// Reads the module's codes by UDS service 19 (report by status mask): confirmed codes have
        /// status bit 3, pending bit 2, current (failed now) bit 0. Each three-byte code is named per
        /// SAE J2012 and described from the provider's data.
        /// </summary>
        private IList<TroubleCode> ReadUDSTroubleCodes(Channel channel, ScanTool scanTool, EnhancedModule module, EnhancedReadCodeOptions options, IDtcDescriptionProvider descriptions)
        {
            byte mask = (byte)((options.ReadConfirmedCodes ? 0x08 : 0) | (options.ReadPendingCodes ? 0x04 : 0) | (options.ReadCurrentCodes ? 0x01 : 0));
            var reply = Request(scanTool, channel, module, 0x19, 0x02, mask);
            var codes = new List<TroubleCode>();
            for (var i = 3; reply != null && i + 3 < reply.Length; i += 4)
            {
                var status = reply[i + 3];
                var codeStatus = (status & 0x01) != 0 ? TroubleCodes.TroubleCodeStatus.Current : (status & 0x08) != 0 ? TroubleCodes.TroubleCodeStatus.Stored : TroubleCodes.TroubleCodeStatus.Pending;
                codes.Add(new TroubleCode(codeStatus, TroubleCodeType.PowerTrain, new[] { reply[i], reply[i + 1], reply[i + 2] }, module.ResponseAddress, descriptions, status));
            }

            return codes;
        }

        /// <summary>
        /// Reads the module's stored codes by KWP2000 service 18 (read codes by status): each code
        /// is two bytes and a status byte.
        /// </summary>
        private IList<TroubleCode> ReadKWPTroubleCodes(Channel channel, ScanTool scanTool, EnhancedModule module, IDtcDescriptionProvider descriptions)
        {
            var reply = Request(scanTool, channel, module, 0x18, 0x00, 0xFF, 0x00);
            var codes = new List<TroubleCode>();
            for (var i = 2; reply != null && i + 2 < reply.Length; i += 3)
            {
                codes.Add(new TroubleCode(TroubleCodes.TroubleCodeStatus.Stored, TroubleCodeType.PowerTrain, new[] { reply[i], reply[i + 1] }, module.ResponseAddress, descriptions, reply[i + 2]));
            }

            return codes;
        }

        /// <summary>
        /// The app's unit category for a manufacturer unit, told by the quantity its name gives.
        /// </summary>
        protected static UnitCategory GetUnitCategory(Enum unitType)
        {
            var name = unitType.ToString().ToUpperInvariant();
            return name switch
            {
                _ when name.Contains("RPM") => UnitCategory.RPM,
                _ when name.Contains("TEMPERATURE") || name.Contains("CELSIUS") || name.Contains("CELCIUS") => UnitCategory.Temperature,
                _ when name.Contains("MILLIVOLT") => UnitCategory.Millivolts,
                _ when name.Contains("VOLT") => UnitCategory.Volts,
                _ when name.Contains("PERCENT") => UnitCategory.Percentage,
                _ when name.Contains("KPH") || name.Contains("SPEED") || name.Contains("MPH") => UnitCategory.Speed,
                _ when name.Contains("PRESSURE") || name.Contains("KPA") => UnitCategory.Pressure,
                _ when name.Contains("ANGLE") || name.Contains("DEGREE") => UnitCategory.Angle,
                _ when name.Contains("MILLIAMP") => UnitCategory.Milliamps,
                _ when name.Contains("AMP") => UnitCategory.Amps,
                _ when name.Contains("MILLISECOND") => UnitCategory.Milliseconds,
                _ when name.Contains("SECOND") => UnitCategory.Seconds,
                _ when name.Contains("KILOMETER") || name.Contains("DISTANCE") => UnitCategory.Distance,
                _ when name == "NONE" => UnitCategory.None,
                _ => UnitCategory.Other
            };
        }

        /// <summary>
        /// A stand-in for a saved PID of this manufacturer while its data is not loaded.
        /// </summary>
        protected PID CreatePlaceholderPID(UniqueId placeholderId, string manufacturer) => new PlaceholderPID(placeholderId, manufacturer, ProvidedPIDType);

        internal WelmeBex.Enhanced.Common.Vehicle CreateVehicle(int year, string make, string model, string option) =>
            database.CreateVehicle(year, make, model, option);

        /// <summary>
        /// Turns a saved PID id into this manufacturer's PID, one call at a time.
        /// </summary>
        internal PID LoadPlaceholder(UniqueId placeholderId)
        {
            lock (placeholderPidLoaderLock)
            {
                return LoadPlaceholderPID(placeholderId);
            }
        }

        /// <summary>
        /// Whether this provider serves the make in the model year.
        /// </summary>
        internal bool Supports(int year, string make) =>
            vehicleYears.Contains(year) && Manufacturers.Contains(make?.ToUpperInvariant());

        internal abstract string[] Manufacturers { get; }

        internal abstract PIDType ProvidedPIDType { get; }

        internal abstract List<EnhancedPID> GetAvailablePIDs(WelmeBex.Enhanced.Common.Vehicle vehicle, IList<EnhancedModule> modules);

        internal abstract List<EnhancedModule> GetAvailableModules(WelmeBex.Enhanced.Common.Vehicle vehicle);

        /// <summary>
        /// The customisation settings of the modules; none unless the provider supports coding.
        /// </summary>
        internal virtual IList<EnhancedCoding> GetAvailableCodings(WelmeBex.Enhanced.Common.Vehicle vehicle, IList<EnhancedModule> modules) => new List<EnhancedCoding>();

        internal abstract VehicleMessage GetKeepaliveMessage(Channel channel, EnhancedModule module);

        internal abstract bool SupportsHistoricalCodes(EnhancedModule module);

        internal abstract IList<TroubleCode> ReadTroubleCodes(Channel channel, ScanTool scanTool, EnhancedModule module,
            EnhancedReadCodeOptions readCodeOptions, IDtcDescriptionProvider descriptionProvider);

        internal abstract VehicleMessage GetClearCodesMessage(Channel channel, EnhancedModule module);

        /// <summary>
        /// Turns a placeholder id into a concrete PID for this manufacturer.
        /// </summary>
        protected abstract PID LoadPlaceholderPID(UniqueId placeholderId);

        protected class ModuleVariantManager
        {
            /// <summary>
            /// Maps an ECU key to its variant byte.
            /// </summary>
            private readonly Dictionary<int, byte> ecuVariants;
        }

        /// <summary>
        /// Gets the model year(s) this provider supports
        /// </summary>
        /// <value>The vehicle years.</value>
        internal int[] VehicleYears
        {
            get => vehicleYears;
        }

        internal string FeatureIdentifier
        {
            get => featureIdentifier;
        }

        /// <summary>
        /// Off by default; providers that support coding must override this.
        /// </summary>
        internal virtual bool SupportsCoding => false;

        internal IEnhancedDiagnosticLicenseInterfaceRestriction InterfaceLicenseRestriction
        {
            get => interfaceLicenseRestriction;
            set => interfaceLicenseRestriction = value;
        }

        internal Action<PromptUserForApprovalData> PromptUserForApprovalResponder
        {
            get => promptUserForApprovalResponder;
            set => promptUserForApprovalResponder = value;
        }

        /// <summary>
        /// Built on each read so the version label reflects the current data SDK version.
        /// </summary>
        private string EnhancedDiagnosticDatabaseOlderThanApplicationWarningMessage => string.Format(
            Strings.EnhancedDiagnosticDatabaseOlderThanApplicationWarningMessage, CommonConversions.ConvertVersionNumberToLabel(DataSdkVersion.Version));
    }
}
