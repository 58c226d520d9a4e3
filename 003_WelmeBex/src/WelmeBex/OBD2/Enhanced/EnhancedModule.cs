using WelmeBex.OBD2.Interfaces;
using WelmeBex.OBD2.Communications;

namespace WelmeBex.OBD2.Enhanced
{
    public class EnhancedModule : IModule
    {
        private string name;
        private string description;
        private EcuId address;
        private string identifier;
        private ModuleCommunicationCharacteristics characteristics;
        private bool useAlternateProtocol;
        /// <summary>
        /// Both flags are read only and true, so the base class always reports true unless a
        /// subclass overrides the virtual getters.
        /// </summary>
        private readonly bool requiresOwnNetwork = true;
        private readonly bool requiresNonDefaultDiagnosticSession = true;

        public EnhancedModule()
        {
        }

        internal EnhancedModule(string name, string description, EcuId address, string identifier, ModuleCommunicationCharacteristics characteristics)
        {
            Name = name;
            Description = description;
            Address = address;
            Identifier = identifier;
            this.characteristics = characteristics;
        }

        /// <summary>
        /// The module shown when no module can be had.
        /// </summary>
        public static EnhancedModule NotAvailable { get; } = new EnhancedModule();

        /// <summary>
        /// A number for the module, unique within its diagnostic once its network is numbered.
        /// </summary>
        internal int ModuleId { get; set; }

        /// <summary>
        /// The short name shown in module lists: the name's first word.
        /// </summary>
        public string Abbreviation => Name?.Split(' ', StringSplitOptions.RemoveEmptyEntries).FirstOrDefault() ?? string.Empty;

        private EcuId responseAddress;

        /// <summary>
        /// The address the module answers from; its own address unless set.
        /// </summary>
        internal EcuId ResponseAddress
        {
            get => responseAddress ?? Address;
            set => responseAddress = value;
        }

        /// <summary>
        /// The parameters the module can be read for.
        /// </summary>
        public List<EnhancedPID> Parameters { get; } = new List<EnhancedPID>();

        public string Name
        {
            get;
            internal set;
        }

        public string Description
        {
            get;
            internal set;
        }

        public EcuId Address
        {
            get;
            internal set;
        }

        public string Identifier
        {
            get;
            internal set;
        }

        /// <summary>
        /// A module can be reached once its communication characteristics are known.
        /// </summary>
        public bool IsSupported => characteristics != null;

        public bool IsEnabled { get; internal set; } = true;

        public virtual string Discriminator
        {
            get;
        }

        /// <summary>
        /// Must be set before NetworkGroupingCode is read, or that getter throws on null.
        /// </summary>
        public ModuleCommunicationCharacteristics Characteristics
        {
            get { return characteristics; }
            internal set { characteristics = value; }
        }

        internal bool UseAlternateProtocol
        {
            get;
            set;
        }

        /// <summary>
        /// Some modules are uniquely stored in the database with the same physical address and requires a separate network be created.
        /// It is a huge perforance advantage for the scantool when this occurs to create a separate network as there are other modules that
        /// do not need the unique data sent that this particular module uses.
        /// </summary>
        /// <value><c>true</c> if required own network; otherwise, <c>false</c>.</value>
        internal virtual bool RequiresOwnNetwork
        {
            get
            {
                return requiresOwnNetwork;
            }
        }

        /// <summary>
        /// Denotes if this module requires a non-default session (0x90 by default)
        /// </summary>
        /// <value><c>true</c> if requires non default diagnostic session; otherwise, <c>false</c>.</value>
        internal virtual bool RequiresNonDefaultDiagnosticSession
        {
            get
            {
                return requiresNonDefaultDiagnosticSession;
            }
        }

        /// <summary>
        /// Indicates the communication protocol to use when addressing the module
        /// </summary>
        /// <value>The communications protocol.</value>
        public CommunicationProtocol Protocol =>
            UseAlternateProtocol && characteristics?.AlternateProtocol != null ? characteristics.AlternateProtocol.Value : characteristics?.Protocol ?? CommunicationProtocol.Automatic;

        /// <summary>
        /// Gets an identifier that will represent this module's network grouping code
        /// </summary>
        /// <value>The network grouping code.</value>
        internal string NetworkGroupingCode
        {
            get
            {
                // Modules sharing this code can share one network unless RequiresOwnNetwork is
                // true.
                return characteristics.NetworkGroupingCode;
            }
        }
    }
}
