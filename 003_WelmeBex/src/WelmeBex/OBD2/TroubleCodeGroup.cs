using System.Globalization;
using System.Runtime.CompilerServices;
using System.Xml;

namespace WelmeBex.OBD2
{
    /// <summary>
    /// Represents a group of trouble codes and additional information about the codes.
    /// Also provides access to diagnostic readiness monitor results.
    /// </summary>
    public class TroubleCodeGroup
    {
        #region Fields

        /// <summary>
        /// The list of diagnostic trouble codes.
        /// </summary>
        private TroubleCode[] codes;

        /// <summary>
        /// The number of pending trouble codes.
        /// </summary>
        private int pendingCodes;

        /// <summary>
        /// The number of stored trouble codes.
        /// </summary>
        private int storedCodes;

        /// <summary>
        /// The number of permanent trouble codes.
        /// </summary>
        private int permanentCodes;

        /// <summary>
        /// The number of historical trouble codes.
        /// </summary>
        private int historicalCodes;

        /// <summary>
        /// Additional information relating to the trouble codes.
        /// </summary>
        private TroubleCodeAdditionalInformation additionalInformation;
        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="TroubleCodeGroup"/> class.
        /// </summary>
        /// <param name="codes">The list of diagnostic trouble codes.</param>
        /// <param name="additionalInformation">Additional information relating to the trouble codes.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal TroubleCodeGroup(TroubleCode[] codes, TroubleCodeAdditionalInformation additionalInformation)
        {
        }
        #endregion

        #region Properties

        /// <summary>
        /// Gets the list of diagnostic trouble codes.
        /// </summary>
        public TroubleCode[] Codes
        {
            // Get-only, but an array; callers holding it can still change its elements.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }

        /// <summary>
        /// Gets the number of pending trouble codes.
        /// </summary>
        public int PendingCodes
        {
            // Private setter keeps each count under this class's control, so counts and Codes stay
            // consistent.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get; [MethodImpl(MethodImplOptions.NoInlining)]
            private set;
        }

        /// <summary>
        /// Gets the number of stored trouble codes.
        /// </summary>
        public int StoredCodes
        {
            // Stored codes are counted apart from pending, permanent and historical ones.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get; [MethodImpl(MethodImplOptions.NoInlining)]
            private set;
        }

        /// <summary>
        /// Gets the number of permanent trouble codes.
        /// </summary>
        public int PermanentCodes
        {
            // Permanent codes are counted apart from the other statuses.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get; [MethodImpl(MethodImplOptions.NoInlining)]
            private set;
        }

        /// <summary>
        /// Gets the number of historical trouble codes.
        /// </summary>
        public int HistoricalCodes
        {
            // Historical codes are counted apart from the other statuses.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get; [MethodImpl(MethodImplOptions.NoInlining)]
            private set;
        }

        /// <summary>
        /// Gets the total number of trouble codes.
        /// </summary>
        public int TotalCodes
        {
            // Get-only with no backing count field, unlike the four counts above, which keep their
            // own fields.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }

        /// <summary>
        /// Gets additional information relating to the trouble codes.
        /// </summary>
        public TroubleCodeAdditionalInformation AdditionalInformation
        {
            // Get-only, set only inside this class, so it stays tied to these codes.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }
        #endregion

        #region Methods

        /// <summary>
        /// Serializes the <see cref="TroubleCodeGroup"/> to the XmlWriter
        /// </summary>
        /// <param name="writer">The XmlWriter the stream should be serialized to</param>
        /// <param name="cultureInfo">Culture to use for stream serialization
        /// </param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ToXml(XmlWriter writer, CultureInfo cultureInfo)
        {
        }
        #endregion
    }
}
