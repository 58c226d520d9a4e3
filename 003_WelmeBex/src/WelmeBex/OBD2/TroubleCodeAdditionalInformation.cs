using System.Globalization;
using System.Runtime.CompilerServices;
using System.Xml;

namespace WelmeBex.OBD2
{
    /// <summary>
    /// Represents additional information about stored diagnostic trouble codes. This includes the MIL (Malfunction Indicator Lamp) status, the count of trouble codes currently stored, 
    /// a freeze-frame trouble code, and miscellaneous information such as the decoded monitor status results.
    /// </summary>
    public class TroubleCodeAdditionalInformation
    {
        #region Private Fields

        /// <summary>
        /// Static, so the same PID list is shared by every instance rather than built per object.
        /// </summary>
        private static PID[] PIDs;

        /// <summary>
        /// Kept apart from pidResults; it is the result the monitor status is read from.
        /// </summary>
        private PIDResult monitorStatusResult;

        /// <summary>
        /// Backs PIDResults; holds the values passed into the constructor.
        /// </summary>
        private PIDResultCollection pidResults;

        /// <summary>
        /// The freeze-frame trouble code.
        /// </summary>
        private TroubleCode freezeFrameDTC;
        #endregion Private Fields

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="TroubleCodeAdditionalInformation"/> class.
        /// </summary>
        /// <param name="pidResults">The collection of PIDs and their corresponding values.</param>
        /// <param name="monitorStatusResult">The monitor status.</param>
        /// <param name="freezeFrameDTC">The freeze-frame trouble code.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal TroubleCodeAdditionalInformation(PIDResultCollection pidResults, PIDResult monitorStatusResult, TroubleCode freezeFrameDTC)
        {
        }
        #endregion

        #region Public Properties

        /// <summary>
        /// Gets a collection of PIDs and their corresponding values. This includes general information such as VIN, readinesstest data, and fuel status.
        /// </summary>
        public PIDResultCollection PIDResults
        {
            // Get-only, so the collection reference cannot be swapped after construction, though
            // its contents are not shown as fixed.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }

        /// <summary>
        /// Gets the freeze-frame trouble code, which is the stored fault code that triggered the freeze-frame.
        /// </summary>
        public TroubleCode FreezeFrameDTC
        {
            // Get-only, set only inside this class; may describe no code when no freeze-frame was
            // stored.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }

        /// <summary>
        /// Gets the Malfunction Indicator Lamp (MIL) status. In general, the monitor states are reported as "N/A", "Complete", or "Incomplete".
        /// </summary>
        public string MILStatus
        {
            // Text state of the lamp, taken from the monitor status result rather than stored
            // directly.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }
        #endregion
        #region Methods
        /// <summary>
        /// Serializes the <see cref="TroubleCodeAdditionalInformation"/> to the XmlWriter
        /// </summary>
        /// <param name="writer">An instance of the XmlWriter that the trouble code should be serialized to</param>
        /// <param name="cultureInfo">Culture to use for serialiing the stream</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ToXml(XmlWriter writer, CultureInfo cultureInfo)
        {
        }
        #endregion
    }
}
