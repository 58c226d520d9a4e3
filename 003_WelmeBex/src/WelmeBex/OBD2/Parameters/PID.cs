/*
 * Base type for every parameter read or computed. It holds the name, number, converter, priority,
 * unit group, bounds and unique id, while subclasses supply the type and short description. Static
 * members give shared catalogs of SAE, adapter and extension PIDs. A loader table maps a PID type
 * to a function that rebuilds a PID from its unique id.
 */
using WelmeBex.OBD2.Parameters.Responses;
using WelmeBex.OBD2.Parameters.Converters;
using WelmeBex.OBD2.Units;

namespace WelmeBex.OBD2.Parameters
{
    /// <summary>
    /// Represents an OBD2 Parameter
    /// </summary>
    public abstract partial class PID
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
        /// Shared single instances created with the type's static fields.
        /// </summary>
        private static readonly SAEPIDs intrinsicPIDs = new SAEPIDs();
        private static readonly AdapterPIDs adapterPIDs = new AdapterPIDs();
        /// <summary>
        /// Lazy, so the extension set is created only when Extensions is first read.
        /// </summary>
        private static readonly global::System.Lazy<ExtensionPIDs> extensions = new global::System.Lazy<ExtensionPIDs>(() => new ExtensionPIDs());

        #endregion

        #region Delegates

        public delegate PID Loader(UniqueId uniqueId);

        /// <summary>
        /// Only SAE is registered. Its ids are the decimal PID number, so the loader parses them
        /// back, and a non-numeric id makes int.Parse throw.
        /// </summary>
        private static readonly Dictionary<PIDType, Loader> pidTypeLoaders = new Dictionary<PIDType, Loader>()
        {
            { PIDType.SAE, (uniqueId) => SAE.Find(int.Parse(uniqueId.Value)) }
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

        /// <summary>
        /// Settable inside the assembly so a subclass can replace the id after the base constructor
        /// runs, as calculated PIDs do.
        /// </summary>
        public UniqueId UniqueId { get => this.uniqueId; internal set => this.uniqueId = value; }

        /// <summary>
        /// Zero unless a subclass overrides it.
        /// </summary>
        public virtual int NumberOfDecimalPlaces => 0;

        #endregion

        #region Static

        public static SAEPIDs SAE => intrinsicPIDs;

        public static AdapterPIDs Adapter => adapterPIDs;





        public static ExtensionPIDs Extensions => extensions.Value;
        #endregion
        #endregion
    }
}
