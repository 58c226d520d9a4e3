using System.Globalization;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Xml;

namespace WelmeBex.OBD2
{
    /// <summary>
    /// Represents a stored diagnostic trouble code.
    /// </summary>
    public class TroubleCode
    {
        /// <summary>
        /// Represents no trouble code.
        /// </summary>
        public static readonly TroubleCode None;

        #region Fields

        /// <summary>
        /// Four bytes that comprise the trouble code.
        /// </summary>
        private byte[] rawCode;

        /// <summary>
        /// Defines the type of a code - P0,B0,C0 past, or B0,C0,P0, etc.
        /// </summary>
        private TroubleCodeType codeType;

        /// <summary>
        /// Represents the code displayed on IxtaVel.
        /// </summary>
        private string code;

        /// <summary>
        /// Represents the base portion of the code (e.g., the portion of the code before the failure code portion)
        /// The base portion will be blank (null) for freeze-frame trigger codes.
        /// </summary>
        private string baseCode;

        /// <summary>
        /// Represents the descriptive portion of the code (e.g., the portion of the code after the failure code portion)
        /// </summary>
        private string description;

        /// <summary>
        /// Represents the help text provided by the (J2012) look-up table.
        /// </summary>
        private string helpText;

        /// <summary>
        /// Represents the status of the DTC. Current, History, or Permanent
        /// </summary>
        private TroubleCodeStatus status;

        /// <summary>
        /// Represents the EcuId that sourced the trouble code
        /// </summary>
        private EcuId ecuId;

        /// <summary>
        /// Represents the name of the ECU that provided the trouble code
        /// </summary>
        private string ecuName;

        /// <summary>
        /// Represents whether the description was returned from the scanner or looked up locally
        /// </summary>
        private bool descriptionOverriden;
        #endregion

        #region Constructors

        /// <summary>
        /// Creates an instance of <see cref="TroubleCode"/>
        /// </summary>
        /// <param name="rawCodeBytes">Four bytes that comprise the trouble code.</param>
        /// <param name="codeType">Defines the type of a code - container for DTC categorization.</param>
        /// <param name="code">Represents the DTC code displayed on IxtaVel.</param>
        /// <param name="baseCode">Represents the base portion of the code (e.g., portion of the code before failure code portion. Null for freeze-frame codes.s.</param>
        /// <param name="description">Represents the descriptive portion of the code (e.g., portion of the code after the failure code portion.</param>
        /// <param name="status">Represents the status of the DTC. Current, History, or Permanent</param>
        /// <param name="ecuId">Represents the EcuId that sourced the trouble code</param>
        /// <param name="ecuName">Represents the name of the ECU that provided the trouble code</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal TroubleCode(byte[] rawCodeBytes, TroubleCodeType codeType, string code, string baseCode, string description, TroubleCodeStatus status, EcuId ecuId, string ecuName)
        {
        }
        #endregion

        #region Properties

        /// <summary>
        /// Gets the type of the DTC. The valid DTC types are 0, PO, BO, and CO  
        /// </summary>
        public TroubleCodeType CodeType
        {
            // Kept apart from the codeType field; the property is the one callers read, and only
            // this class can change it.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get; [MethodImpl(MethodImplOptions.NoInlining)]
            private set;
        }

        /// <summary>
        /// Gets the actual code, example "P0140"
        /// </summary>
        public string Code
        {
            // Full code as shown to the user. The base and failure parts below are read from their
            // own members, so a change here does not flow into them.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get; [MethodImpl(MethodImplOptions.NoInlining)]
            private set;
        }

        /// <summary>
        /// Gets the base code, example "0140". This is the portion of the trouble code that is not specifically associated with an error condition.
        /// </summary>
        public string BaseCode
        {
            // Kept apart from the baseCode field, which the field comment says stays null for
            // freeze-frame trigger codes.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get; [MethodImpl(MethodImplOptions.NoInlining)]
            private set;
        }

        /// <summary>
        /// Gets the failure code, example "P", this is the portion of the trouble code that is associated with a specific error condition.
        /// </summary>
        public string FailureCode
        {
            // Get-only with no setter, so it can only be given a value inside this class and stays
            // fixed after construction.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }

        /// <summary>
        /// Nullable, so a code that carries no failure byte can be told apart from one whose
        /// failure byte is zero.
        /// </summary>
        internal byte? FailureCodeByte
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }
        
        /// <summary>
        /// Gets a short description of the code, such as "O2 Sensor circuit voltage too high"
        /// </summary>
        public string Description
        {
            // Private setter; OverrideDescription is the in-class route for replacing the text
            // once it has been looked up elsewhere.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get; [MethodImpl(MethodImplOptions.NoInlining)]
            private set;
        }

        /// <summary>
        /// Gets the expanded text for the DTC is available in lieu of the short description.
        /// </summary>
        public string HelpText
        {
            // May be empty when no expanded text exists; callers should fall back to Description.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get; [MethodImpl(MethodImplOptions.NoInlining)]
            private set;
        }

        /// <summary>
        /// Gets the status for this trouble code, current, pending, permanent.
        /// </summary>
        public TroubleCodeStatus Status
        {
            // Private setter, so status can only change inside this class and never from callers.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get; [MethodImpl(MethodImplOptions.NoInlining)]
            private set;
        }

        /// <summary>
        /// Represents the ECUId that was the sourced from the trouble code
        /// </summary>
        public EcuId EcuId
        {
            // Identifies the source unit; ECU below holds its readable name and is set separately.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get; [MethodImpl(MethodImplOptions.NoInlining)]
            private set;
        }

        /// <summary>
        /// Represents the ECU that was the sourced from the trouble code
        /// </summary>
        public string ECU
        {
            // Display name of the source ECU; kept apart from EcuId so the two can differ.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get; [MethodImpl(MethodImplOptions.NoInlining)]
            private set;
        }
        #endregion

        #region Methods

        /// <summary>
        /// Overrides the description and help text to the provided values
        /// </summary>
        /// <param name="description">Description of the DTC</param>
        /// <param name="helpText">The help text associated with the DTC</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void OverrideDescription(string description, string helpText)
        {
        }

        /// <summary>
        /// Serializes the <see cref="TroubleCode"/> to the XmlWriter
        /// </summary>
        /// <param name="writer">The XmlWriter the stream should be serialized to</param>
        /// <param name="cultureInfo">Culture to use for stream serialization</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ToXml(XmlWriter writer, CultureInfo cultureInfo)
        {
        }
        #endregion
    }
}
