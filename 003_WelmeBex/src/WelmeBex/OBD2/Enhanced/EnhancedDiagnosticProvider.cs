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

        protected EnhancedDatabase Database => database;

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
