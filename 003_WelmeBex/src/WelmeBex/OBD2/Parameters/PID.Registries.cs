using WelmeBex.OBD2.Parameters.Responses;

namespace WelmeBex.OBD2.Parameters
{
    /// <summary>
    /// The registries of the PIDs the program works out itself (calculated, fuel, system and
    /// hybrid) and the loaders that find them by id.
    /// </summary>
    public abstract partial class PID
    {
        private static readonly global::System.Lazy<CalculatedPIDs> calculatedPIDs = new global::System.Lazy<CalculatedPIDs>(() => new CalculatedPIDs());

        private static readonly FuelPIDs fuelPIDs = new FuelPIDs();

        private static readonly global::System.Lazy<SystemPIDs> systemPIDs = new global::System.Lazy<SystemPIDs>(() => new SystemPIDs());

        private static readonly global::System.Lazy<HybridEVPIDs> hybridEVPIDs = new global::System.Lazy<HybridEVPIDs>(() => new HybridEVPIDs());

        /// <summary>
        /// Keyed by type-name prefix; the rest of the id is a calculated PID's full type name, a fuel
        /// PID's display type, or a system or hybrid PID's name.
        /// </summary>
        private static readonly Dictionary<string, Loader> pidLoaders = new()
        {
            { nameof(CalculatedPID), (uniqueId) =>
                {
                    var pidId = uniqueId.Value.Substring(nameof(CalculatedPID).Length);

                    // Null when no calculated PID has that type name.
                    return Calculated.All.FirstOrDefault(p => p.GetType().ToString() == pidId);
                }},
            { nameof(FuelPID), (uniqueId) => Fuel.All.FirstOrDefault(p => p.FuelDisplayType.ToString() == uniqueId.Value.Substring(nameof(FuelPID).Length)) },
            { nameof(SystemPID), (uniqueId) => System.All.FirstOrDefault(p => p.Name == uniqueId.Value.Substring(nameof(SystemPID).Length)) },
            { nameof(HybridEVPID), (uniqueId) => HybridEV.All.FirstOrDefault(p => p.Name == uniqueId.Value.Substring(nameof(HybridEVPID).Length)) },
            { nameof(UserPID), (uniqueId) => UserPIDManager.Find(uniqueId) }
        };

        /// <summary>
        /// Touching this builds every calculated PID on first access.
        /// </summary>
        public static CalculatedPIDs Calculated => calculatedPIDs.Value;

        public static FuelPIDs Fuel => fuelPIDs;

        public static SystemPIDs System => systemPIDs.Value;

        public static HybridEVPIDs HybridEV => hybridEVPIDs.Value;

        /// <summary>
        /// The latitude and longitude of the device's location, which a map gauge follows; a log
        /// names their columns as the maps read them.
        /// </summary>
        public static GpsPID GPSLatitude { get; } = new GpsPID("Latitude");

        public static GpsPID GPSLongitude { get; } = new GpsPID("Longitude");

        /// <summary>
        /// Registers the PID loader.
        /// </summary>
        /// <param name="typeName">.</param>
        /// <param name="pidType">.</param>
        /// <param name="loader">.</param>
        public static void RegisterPIDLoader (string typeName, PIDType pidType, Loader loader)
        {
            // Stored by name first, then also becomes the loader for its PID type, replacing any
            // loader another name registered for that type.
            pidLoaders [typeName] = loader;
            RegisterPIDTypeLoader (pidType, loader);
        }
    }
}
