using WelmeBex.OBD2.Parameters.Messages;
using WelmeBex.OBD2.Parameters.Responses;
using WelmeBex.OBD2.Parameters.Converters;
using WelmeBex.OBD2.Units;
using WelmeBex.OBD2.Communication;
using WelmeBex.Core;

namespace WelmeBex.OBD2.Parameters
{
    /// <summary>
    /// Represents an OBD2 Parameter
    /// </summary>
    public abstract class PID
    {
        #region Fields

        private string name;
        private int number;
        private readonly bool isNumeric;
        private readonly PIDConverter converter;
        private UpdatePriority priority;
        private UnitGroup unitGroup;
        private UnitedBounds bounds;
        private UniqueId uniqueId;

        /// <summary>
        /// These registries are built eagerly; the Lazy ones are built on first access to avoid
        /// cycles in static setup.
        /// </summary>
        private static readonly SAEPIDs intrinsicPIDs = new SAEPIDs();
        private static readonly AdapterPIDs adapterPIDs = new AdapterPIDs();
        private static readonly System.Lazy<CalculatedPIDs> calculatedPIDs = new System.Lazy<CalculatedPIDs>(() => new CalculatedPIDs());
        private static readonly FuelPIDs fuelPIDs = new FuelPIDs();
        private static readonly System.Lazy<SystemPIDs> systemPIDs = new System.Lazy<SystemPIDs>(() => new SystemPIDs());
        private static readonly System.Lazy<HybridEVPIDs> hybridEVPIDs = new System.Lazy<HybridEVPIDs>(() => new HybridEVPIDs());
        private static readonly System.Lazy<ExtensionPIDs> extensions = new System.Lazy<ExtensionPIDs>(() => new ExtensionPIDs());

        #endregion

        #region Delegates

        public delegate PID Loader(UniqueId uniqueId);

        /// <summary>
        /// SAE ids are parsed as a decimal PID number; a non-numeric value throws FormatException.
        /// </summary>
        private static readonly Dictionary<PIDType, Loader> pidTypeLoaders = new Dictionary<PIDType, Loader>()
        {
            { PIDType.SAE, (uniqueId) => SAE.Find(int.Parse(uniqueId.Value)) }
        };

        /// <summary>
        /// Keyed by type-name prefix; the rest of the id is the full type name of the PID.
        /// </summary>
        private static readonly Dictionary<string, Loader> pidLoaders = new()
        {
            { nameof(CalculatedPID), (uniqueId) =>
                {
                    // Strips a prefix of SAEPID's length; since that matches neither
                    // "CalculatedPID" nor its length, this lookup finds nothing.
                    var pidId = uniqueId.Value.Substring(nameof(SAEPID).Length);

                    // Null when no calculated PID has that type name.
                    var pid = Calculated.All.FirstOrDefault(p => p.GetType().ToString() == pidId) as CalculatedPID;

                    return pid;
                }},
            { nameof(FuelPID), (uniqueId) => Fuel.All.FirstOrDefault(p => p.GetType().ToString() == uniqueId.Value.Substring(nameof(FuelPID).Length)) },
            { nameof(SystemPID), (uniqueId) => System.All.FirstOrDefault(p => p.GetType().ToString() == uniqueId.Value.Substring(nameof(SystemPID).Length)) },
            { nameof(HybridEVPID), (uniqueId) => HybridEV.All.FirstOrDefault(p => p.GetType().ToString() == uniqueId.Value.Substring(nameof(HybridEVPID).Length)) },
            { nameof(UserPID), (uniqueId) => (PID)UserPIDs.Find(uniqueId) }
        };

        #endregion

        #region Properties

        #region Public

        public string Name { get => this.name; protected set => this.name = value; }

        public int Number { get => this.number; protected set => this.number = value; }

        public bool IsNumeric => this.isNumeric;

        public abstract string ShortDescription { get; }

        public virtual string Description { get; protected set; }

        public abstract PIDType PIDType { get; }

        internal PIDConverter Converter => this.converter;

        public UpdatePriority Priority { get => this.priority; protected set => this.priority = value; }

        public UnitGroup UnitGroup { get => this.unitGroup; protected set => this.unitGroup = value; }

        public UnitedBounds Bounds { get => this.bounds; protected set => this.bounds = value; }

        public UniqueId UniqueId { get => this.uniqueId; internal set => this.uniqueId = value; }

        /// <summary>
        /// Subclasses override this to show more digits.
        /// </summary>
        public virtual int NumberOfDecimalPlaces => 0;

        #endregion

        #region Static

        public static SAEPIDs SAE => intrinsicPIDs;

        public static AdapterPIDs Adapter => adapterPIDs;

        /// <summary>
        /// Touching this builds every calculated PID on first access.
        /// </summary>
        public static CalculatedPIDs Calculated => calculatedPIDs.Value;

        public static FuelPIDs Fuel => fuelPIDs;

        public static SystemPIDs System => systemPIDs.Value;

        public static HybridEVPIDs HybridEV => hybridEVPIDs.Value;

        public static ExtensionPIDs Extensions => extensions.Value;
        #endregion
        #endregion
    }
}
