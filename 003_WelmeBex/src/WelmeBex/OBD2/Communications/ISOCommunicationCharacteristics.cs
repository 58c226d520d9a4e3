/*
 * Stores the K-line settings a ChannelConfiguration carries in its ISO property: speed,
 * initialization address and timing, and wakeup messages. It holds whatever callers set and checks
 * none of the values.
 */
using WelmeBex.OBD2.Messages;

namespace WelmeBex.OBD2.Communications
{
    internal class ISOCommunicationCharacteristics
    {
        #region members
        private ISOBaudRate baudRate;
        private byte initializationAddress;
        private bool doesNotRequireInitialization;
        private int kwpFastInitLowTimeMsec;
        private int kwpFastInitHighTimeMsec;
        private ISOWakeupMessage wakeupMessage;
        private ISOWakeupMessage alternateWakeupMessage;
        #endregion members

        #region properties
        internal ISOBaudRate BaudRate { get; set; }

        internal byte InitializationAddress { get; set; }

        /// <summary>
        /// Defaults to false, so a new instance asks for initialization unless a caller sets this.
        /// </summary>
        internal bool DoesNotRequireInitialization { get; set; }

        internal int KWPFastInitLowTimeMsec { get; set; }

        /// <summary>
        /// Nothing bounds the low or high time, so zero or negative values pass through unchanged.
        /// </summary>
        internal int KWPFastInitHighTimeMsec { get; set; }

        internal ISOWakeupMessage WakeupMessage { get; set; }

        internal ISOWakeupMessage AlternateWakeupMessage { get; set; }
        #endregion properties
    }
}
