using WelmeBex.Enhanced.Common.Utilities;
using WelmeBex.Enhanced.FCA.Database;
using WelmeBex.Enhanced.FCA.Tables;

namespace WelmeBex.Enhanced.FCA.Utilities
{
    /// <summary>
    /// Tracks which buses can be reached; the two differential-protocol buses default to the
    /// high-speed CAN-C and the low-speed CAN-B until changed.
    /// </summary>
    internal class FcaBusAccessibility
    {
        private FcaBus differentialProtocolBusA = FcaBus.CAN_C;
        private FcaBus differentialProtocolBusB = FcaBus.CAN_B;

        /// <summary>
        /// Only this class can assign the DLC and internal buses.
        /// </summary>
        internal FcaBus DLCBus { get; private set; }
        internal FcaBus InternalBus { get; private set; }
    }
}
