/*
 * Finds the add-on manifests under the app's data folder and builds one manufacturer provider per
 * manifest. It keeps only the providers the licence verifier reports licensed, and remembers the
 * rest so a request for their vehicles can be refused as not licensed.
 * LoadLicensedDiagnosticProviders must run before LoadDiagnostic: until then providers is null and
 * no diagnostic is made. LoadDiagnostic builds, from the first provider serving the year and make,
 * the EnhancedDiagnostic that Diagnostic exposes, and CloseDiagnostic releases it. State is
 * swapped under one lock, and each provider load registers, per PID type, one loader that searches
 * the loaded diagnostic before asking the providers.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using WelmeBex.OBD2.Interfaces;
using WelmeBex.OBD2.Logging;
using WelmeBex.OBD2.Parameters;
using WelmeBex.Resources;
using WelmeBex.Enhanced.Common;
using WelmeBex.Enhanced.Common.Tables;
using WelmeBex.Utilities;
using WelmeBex.Utilities.Services;
using WelmeBex.OBD2.Communications;

namespace WelmeBex.OBD2.Enhanced
{
    public class EnhancedDiagnosticManager : IEnhancedDiagnosticManager
    {
        /// <summary>
        /// Only files with exactly this name count as manifests; they are searched for in every
        /// folder under the data root.
        /// </summary>
        private static readonly string ManifestFileName = "welmebex_enhanced_diagnostic_service_manifest.xml";
        /// <summary>
        /// Each name is put through the same Format.Capitalize as the manifest's manufacturer in
        /// CreateProvider, so the two sides of each comparison are formatted alike.
        /// </summary>
        private static readonly string FordManufacturerName = Format.Capitalize(WelmeBex.Enhanced.Common.Manufacturers.Ford);
        private static readonly string MazdaManufacturerName = Format.Capitalize(WelmeBex.Enhanced.Common.Manufacturers.Mazda);
        private static readonly string ToyotaManufacturerName = Format.Capitalize(WelmeBex.Enhanced.Common.Manufacturers.Toyota);
        private static readonly string NissanManufacturerName = Format.Capitalize(WelmeBex.Enhanced.Common.Manufacturers.Nissan);
        private static readonly string FcaManufacturerName = Format.Capitalize(WelmeBex.Enhanced.Common.Manufacturers.FCA);
        private static readonly string MitsubishiManufacturerName = Format.Capitalize(WelmeBex.Enhanced.Common.Manufacturers.Mitsubishi);
        /// <summary>
        /// Null until the first provider load, so LoadDiagnostic's null-conditional lookup finds no
        /// provider before then.
        /// </summary>
        private EnhancedDiagnosticProvider[] providers;
        private readonly string diagnosticDataRootPath;
        private readonly IEnhancedDiagnosticLicenseVerifier licenseVerifier;
        /// <summary>
        /// One entry per PID type, rebuilt on every provider load.
        /// </summary>
        private Dictionary<PIDType, GroupedPlaceholderPIDLoaders> groupedPidLoaders;
        private readonly Action<PromptUserForApprovalData> promptUserForApprovalResponder;
        private readonly MessageLog messageLog;
        /// <summary>
        /// Guards providers, unlicensedProducts, diagnostic and groupedPidLoaders. The lock is a
        /// Monitor, so CloseDiagnostic can take it again while a load already holds it.
        /// </summary>
        private readonly object providerSyncLock = new object();
        /// <summary>
        /// Mirrors Diagnostic; it is set and cleared together with it, always under the lock.
        /// </summary>
        private EnhancedDiagnostic diagnostic;
        private bool subscribedToVehicleDeletedFromDatabaseEvent;

        /// <summary>
        /// The manufacturer data lies under the app's data folder; the licence answers come from the
        /// verifier.
        /// </summary>
        public EnhancedDiagnosticManager(ScanTool scanTool, IEnhancedDiagnosticLicenseVerifier licenseVerifier, IDirectoryService directoryService)
        {
            this.scanTool = scanTool;
            this.licenseVerifier = licenseVerifier;
            // The path is fixed at construction, so every later provider load scans the same
            // folder.
            diagnosticDataRootPath = GetDiagnosticDataRootPath(directoryService);
            messageLog = scanTool.MessageLog;
        }

        /// <summary>
        /// Used for the message log handed to providers and for the interface type reported in a
        /// not-licensed failure.
        /// </summary>
        private readonly ScanTool scanTool;

        /// <summary>
        /// The manufacturer data on the device whose feature is not licensed.
        /// </summary>
        private EnhancedProductMetadata[] unlicensedProducts = Array.Empty<EnhancedProductMetadata>();

        /// <summary>
        /// Makes a provider for each manifest under the data folder whose feature the licence
        /// verifier reports licensed; unlicensed manufacturers get none.
        /// </summary>
        public void LoadLicensedDiagnosticProviders(IVehicleDatabaseProxy vehicleProxy)
        {
            // A missing data folder gives no paths, so the load still runs and ends with no
            // providers and the current diagnostic closed.
            var manifestPaths = GetManifestPaths(diagnosticDataRootPath);
            var licensedProviders = new List<EnhancedDiagnosticProvider>();
            var unlicensed = new List<EnhancedProductMetadata>();
            foreach (var manifestPath in manifestPaths)
            {
                var manifest = EnhancedDiagnosticManifest.Load(manifestPath);
                // A null provider means a manufacturer this code does not serve; it is skipped and
                // not recorded as unlicensed either.
                var provider = CreateProvider(manifest, diagnosticDataRootPath, vehicleProxy, messageLog);
                if (provider == null)
                {
                    continue;
                }

                // A null answer from the verifier is treated the same as not licensed.
                var attributes = licenseVerifier.GetLicensedFeatureAttributes(manifest.FeatureIdentifier);
                if (attributes == null || !attributes.IsLicensed)
                {
                    // The year range is the manifest's lowest to highest year, with no gaps. For
                    // example, years 2015, 2016 and 2018 give 2015 to 2018, so 2017 is treated as
                    // covered. With no years at all, DefaultIfEmpty makes the range 0 to 0.
                    unlicensed.Add(new EnhancedProductMetadata
                    {
                        Identifier = manifest.FeatureIdentifier,
                        MinYear = manifest.VehicleYears.DefaultIfEmpty().Min(),
                        MaxYear = manifest.VehicleYears.DefaultIfEmpty().Max(),
                        Manufacturers = provider.Manufacturers
                    });
                    continue;
                }

                // The licence's interface restriction is copied onto the provider, so it travels
                // with the provider from here on.
                provider.InterfaceLicenseRestriction = attributes.InterfaceRestriction;
                provider.PromptUserForApprovalResponder = promptUserForApprovalResponder;
                licensedProviders.Add(provider);
            }

            // Manifests are read and providers built outside the lock; only the swap of shared
            // state below is held under it.
            lock (providerSyncLock)
            {
                // The open diagnostic belongs to a provider that is about to be dropped, so it is
                // closed before the arrays are replaced.
                CloseDiagnostic();
                providers = licensedProviders.ToArray();
                unlicensedProducts = unlicensed.ToArray();
                // Grouping is by PID type, so providers of the same type share one registered
                // loader and are asked in the order they were licensed.
                groupedPidLoaders = new Dictionary<PIDType, GroupedPlaceholderPIDLoaders>();
                foreach (var provider in providers)
                {
                    if (!groupedPidLoaders.TryGetValue(provider.ProvidedPIDType, out var loaders))
                    {
                        loaders = new GroupedPlaceholderPIDLoaders(this, provider.ProvidedPIDType);
                        groupedPidLoaders.Add(provider.ProvidedPIDType, loaders);
                    }

                    // A provider's loader is added in the order of manifest discovery, which is
                    // the order the grouped loader asks them in.
                    loaders.Add(provider.LoadPlaceholder);
                }
            }
        }

        /// <summary>
        /// The add-ons' content lies in the app's data folder.
        /// </summary>
        internal static string GetDiagnosticDataRootPath(IDirectoryService directoryService) => Path.Combine(directoryService.AppDataDirectory, "AddOns", "Content");

        /// <summary>
        /// A missing root gives an empty array rather than an exception from Directory.GetFiles.
        /// </summary>
        internal static string[] GetManifestPaths(string diagnosticDataRootPath) => Directory.Exists(diagnosticDataRootPath)
            ? Directory.GetFiles(diagnosticDataRootPath, ManifestFileName, SearchOption.AllDirectories)
            : Array.Empty<string>();

        /// <summary>
        /// The provider of the manifest's manufacturer over the database that the manifest names;
        /// null for a manufacturer this version does not serve.
        /// </summary>
        internal static EnhancedDiagnosticProvider CreateProvider(EnhancedDiagnosticManifest manifest, string diagnosticDataRootPath, IVehicleDatabaseProxy vehicleProxy, MessageLog messageLog)
        {
            // A null relative directory makes Path.Combine skip that part, so the database file is
            // looked for directly under the data root.
            var databasePath = Path.Combine(diagnosticDataRootPath, manifest.DatabaseDirectoryRelativePath ?? string.Empty, manifest.DatabaseFileName);
            // Compared against the capitalised constants above. The chain ends at the first match,
            // and each branch pairs a provider with its own database type.
            var manufacturer = Format.Capitalize(manifest.Manufacturer);
            var years = manifest.VehicleYears;
            var feature = manifest.FeatureIdentifier;
            if (manufacturer == FordManufacturerName)
            {
                return new Ford.FordEnhancedDiagnosticProvider(new WelmeBex.Enhanced.Ford.Database.FordDatabase(databasePath), vehicleProxy, messageLog, years, feature);
            }

            if (manufacturer == MazdaManufacturerName)
            {
                return new Mazda.MazdaEnhancedDiagnosticProvider(new WelmeBex.Enhanced.Ford.Database.MazdaDatabase(databasePath), vehicleProxy, messageLog, years, feature);
            }

            if (manufacturer == ToyotaManufacturerName)
            {
                return new Toyota.ToyotaEnhancedDiagnosticProvider(new WelmeBex.Enhanced.Toyota.Database.ToyotaDatabase(databasePath), vehicleProxy, messageLog, years, feature);
            }

            if (manufacturer == NissanManufacturerName)
            {
                return new Nissan.NissanEnhancedDiagnosticProvider(new WelmeBex.Enhanced.Nissan.Database.NissanDatabase(databasePath), vehicleProxy, messageLog, years, feature);
            }

            if (manufacturer == FcaManufacturerName)
            {
                return new FCA.FcaEnhancedDiagnosticProvider(new WelmeBex.Enhanced.FCA.Database.FcaDatabase(databasePath), vehicleProxy, messageLog, years, feature);
            }

            if (manufacturer == MitsubishiManufacturerName)
            {
                return new Mitsubishi.MitsubishiEnhancedDiagnosticProvider(new WelmeBex.Enhanced.Mitsubishi.Database.MitsubishiDatabase(databasePath), vehicleProxy, messageLog, years, feature);
            }

            // A manufacturer with no branch here gives null, which the caller skips.
            return null;
        }

        /// <summary>
        /// Loads the diagnostic of the first licensed provider that serves the make in that year.
        /// Without one, Diagnostic stays null, and when the data on the device serves the vehicle but
        /// its feature is not licensed, the request is refused as not licensed.
        /// </summary>
        public void LoadDiagnostic(int year, string make, string model, string submodel, IList<IVehicleEnhancedModule> modules)
        {
            // Both the lookup and the swap of diagnostic happen under the lock, so a concurrent
            // provider load cannot replace providers halfway through.
            lock (providerSyncLock)
            {
                // Closing first means a make with no provider, or a thrown exception, leaves
                // Diagnostic null rather than pointing at the previous vehicle.
                CloseDiagnostic();
                // The first provider in licensing order whose years contain the year and whose
                // manufacturers contain the upper-cased make.
                var provider = providers?.FirstOrDefault(p => p.Supports(year, make));
                if (provider != null)
                {
                    // The EnhancedDiagnostic constructor opens the provider's database and can
                    // throw IncompatibleDiagnosticDatabaseVersionException; the assignments below
                    // are then skipped.
                    diagnostic = new EnhancedDiagnostic(provider, provider.CreateVehicle(year, make, model, submodel));
                    Diagnostic = diagnostic;
                }
                else if (unlicensedProducts.Any(p => year >= p.MinYear && year <= p.MaxYear && p.Manufacturers.Contains(make?.ToUpperInvariant())))
                {
                    // Reached only when no licensed provider serves the vehicle but an unlicensed
                    // product's year range and manufacturers do; otherwise the call just returns
                    // with no diagnostic.
                    throw new ConnectionFailureException(scanTool.Settings.InterfaceCommunicationType, ConnectionFailureReason.NotLicensedForThisFeature);
                }
            }
        }

        /// <summary>
        /// Closes the current diagnostic; false when there was none.
        /// </summary>
        public bool CloseDiagnostic()
        {
            // Called from both loads while they hold the lock. Monitor locks are reentrant, so
            // this does not deadlock.
            lock (providerSyncLock)
            {
                if (diagnostic == null)
                {
                    return false;
                }

                // Releases one user of the provider's shared database; the database closes only
                // when its last user lets go.
                diagnostic.Close();
                diagnostic = null;
                Diagnostic = null;
                return true;
            }
        }

        /// <summary>
        /// Gets the current enhanced diagnostic. This can be null if the vehicle isn't set.
        /// </summary>
        /// <value>The diagnostic.</value>
        public EnhancedDiagnostic Diagnostic
        {
            get;
            private set;
        }

        /// <summary>
        /// Gathers the placeholder loaders of every provider that gives one PID type, behind a
        /// single loader registered for that type.
        /// </summary>
        private class GroupedPlaceholderPIDLoaders
        {
            private readonly EnhancedDiagnosticManager diagnosticManager;
            private readonly PIDType pidType;
            /// <summary>
            /// Filled through Add in provider order; the first provider that returns a non-null PID
            /// wins.
            /// </summary>
            private readonly List<PID.Loader> pidLoaders = new List<PID.Loader>();

            /// <summary>
            /// Registers one loader for the PID type that asks each provider's loader in turn.
            /// </summary>
            internal GroupedPlaceholderPIDLoaders(EnhancedDiagnosticManager diagnosticManager, PIDType pidType)
            {
                this.diagnosticManager = diagnosticManager;
                this.pidType = pidType;
                // Registration happens in the constructor, so each provider load that builds a new
                // group registers again for that PID type.
                PID.RegisterPIDTypeLoader(pidType, Load);
            }

            /// <summary>
            /// The loader first looks for a PID with the same type and unique id in the loaded
            /// diagnostic. Only when there is none, or no diagnostic, does it ask each provider in
            /// turn.
            /// </summary>
            internal void Add(PID.Loader loader) => pidLoaders.Add(loader);

            /// <summary>
            /// A PID of the loaded diagnostic with that id, else the first a provider makes of it.
            /// </summary>
            private PID Load(UniqueId uniqueId) =>
                diagnosticManager.Diagnostic?.Parameters?.FirstOrDefault(p => p.PIDType == pidType && p.UniqueId?.Value == uniqueId.Value)
                ?? pidLoaders.Select(loader => loader(uniqueId)).FirstOrDefault(pid => pid != null);
        }
    }
}
