using System.Collections.Generic;
using WelmeBex.Enhanced.Common;
using WelmeBex.OBD2.Parameters;

namespace WelmeBex.OBD2.Enhanced
{
    /// <summary>
    /// An implementation of an Enhanced Diagnostic service
    /// </summary>
    public class EnhancedDiagnostic
    {
        /// <summary>
        /// ManufacturerName and ProvidedPIDType read this provider directly, so it must be set
        /// before those are used.
        /// </summary>
        private readonly EnhancedDiagnosticProvider activeProvider;
        private readonly WelmeBex.Enhanced.Common.Vehicle vehicle;
        private List<EnhancedPID> parameters;
        private IList<EnhancedModule> modules;
        private IList<EnhancedNetwork> _networks;
        /// <summary>
        /// Keys are free strings shared by all providers using this diagnostic; the same key
        /// overwrites the earlier item.
        /// </summary>
        private readonly Dictionary<string, object> providerDataCache = new Dictionary<string, object>();

        /// <summary>
        /// Opens the provider's database for this diagnostic and loads the vehicle's modules, their
        /// parameters and the networks the modules sit on.
        /// </summary>
        internal EnhancedDiagnostic(EnhancedDiagnosticProvider provider, WelmeBex.Enhanced.Common.Vehicle vehicle)
        {
            activeProvider = provider;
            this.vehicle = vehicle;
            provider.OpenDatabase();
            modules = provider.GetAvailableModules(vehicle);
            parameters = provider.GetAvailablePIDs(vehicle, modules);
            _networks = modules
                .GroupBy(m => m.RequiresOwnNetwork ? $"{m.NetworkGroupingCode}_{m.Identifier}" : m.NetworkGroupingCode)
                .Select(g => new EnhancedNetwork(provider, vehicle, g.Key, g.ToList(), this))
                .ToList();
            Modules = modules;
            Parameters = parameters;
            Codings = provider.GetAvailableCodings(vehicle, modules);
        }

        /// <summary>
        /// The vehicle's customisation settings the provider can read and write.
        /// </summary>
        public IList<EnhancedCoding> Codings { get; }

        internal WelmeBex.Enhanced.Common.Vehicle Vehicle => vehicle;

        /// <summary>
        /// Finds which of the vehicle's modules are there: each network is opened and every module
        /// sent a tester present; a module that answers at all, even refusing it, is found.
        /// </summary>
        public ModuleNetworkScanResults ScanModuleNetworks(ScanTool scanTool)
        {
            var found = new List<EnhancedModule>();
            foreach (var network in _networks)
            {
                network.Open(scanTool);
                found.AddRange(network.Modules.Where(module => activeProvider.IsModuleResponding(scanTool, network.Channel, module)));
            }

            return new ModuleNetworkScanResults { AffectedModules = found, NumberOfModulesScanned = modules.Count, NumberOfModulesFound = found.Count, ScanPerformed = true };
        }

        /// <summary>
        /// Releases the provider's database.
        /// </summary>
        internal void Close() => activeProvider.CloseDatabase();

        /// <summary>
        /// The provider that's backing this Enhanced Diagnostic Implementation
        /// </summary>
        internal EnhancedDiagnosticProvider Provider => activeProvider;

        /// <summary>
        /// Get the parameters in this diagnostic service
        /// </summary>
        public List<EnhancedPID> Parameters { get; private set; }

        /// <summary>
        /// Gets the modules that support the diagnostic service
        /// </summary>
        /// <value>The ECU's</value>
        public IList<EnhancedModule> Modules { get; private set; }

        /// <summary>
        /// Gets the networks that are detected on this vehicle
        /// </summary>
        /// <value>The networks or empty list of no networks are on the vehicle.</value>
        public IList<EnhancedNetwork> Networks => _networks;

        /// <summary>
        /// Gets the name of the manufacturer as reported by the provider
        /// </summary>
        /// <value>The name of the manufacturer.</value>
        public string ManufacturerName => activeProvider.Manufacturers[0];

        /// <summary>
        /// The type of provider providing this PID type
        /// </summary>
        internal PIDType ProvidedPIDType => activeProvider.ProvidedPIDType;

        /// <summary>
        /// Gets a value indicating whether modules needs to be scanned before diagnostic data is loaded (default state)
        /// </summary>
        /// <value><c>true</c> if requires module network scan before load; otherwise, <c>false</c>.</value>
        public bool RequiresModuleNetworkScan { get; }

        /// <summary>
        /// Gets a value indicating whether this diagnostic class supports module network scans even if not required
        /// </summary>
        /// <value><c>true</c> if supports module network scan; otherwise, <c>false</c>.</value>
        public bool SupportsModuleNetworkScan { get; }

        /// <summary>
        /// This caches the specified item for the specified key in providerDataCache. This only exists for the lifetime of the diagnostic
        /// object.
        /// </summary>
        internal void CacheItem<T>(string key, T item) where T : class
        {
            // Replaces any earlier item under the key instead of throwing on a duplicate.
            providerDataCache[key] = item;
        }

        /// <summary>
        /// Gets the cached item for the specified key. This will return null if nothing is in the cache for the specified key.
        /// </summary>
        internal T GetCachedItem<T>(string key) where T : class
        {
            if (providerDataCache.TryGetValue(key, out var loadedObject))
            {
                // A stored item of another type gives null, the same as a missing key.
                return loadedObject as T;
            }

            return default;
        }
    }
}
