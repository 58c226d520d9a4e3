using WelmeBex.Enhanced.Common.Utilities;
using WelmeBex.Enhanced.FCA.Database;
using WelmeBex.Enhanced.FCA.Tables;

namespace WelmeBex.Enhanced.FCA.Utilities
{
    /// <summary>
    /// Tracks which buses can be reached; the two differential-protocol buses default to CAN and
    /// LSCAN until changed.
    /// </summary>
    internal class FcaBusAccessibility
    {
        private FcaBus differentialProtocolBusA = FcaBus.CAN;
        private FcaBus differentialProtocolBusB = FcaBus.LSCAN;

        /// <summary>
        /// Only this class can assign the DLC and internal buses.
        /// </summary>
        internal FcaBus DLCBus { get; private set; }
        internal FcaBus InternalBus { get; private set; }
    }
}
