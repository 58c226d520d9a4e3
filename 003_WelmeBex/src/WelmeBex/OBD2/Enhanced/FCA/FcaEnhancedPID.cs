using WelmeBex.OBD2.Parameters;
using WelmeBex.Enhanced.FCA.Tables;

namespace WelmeBex.OBD2.Enhanced.FCA
{
    /// <summary>
    /// FCA enhanced PID. It uses a two-byte address and a mode byte that is fixed at construction.
    /// </summary>
    public class FcaEnhancedPID : EnhancedPID
    {
        readonly byte _mode;
        readonly Parameter databaseParameter;

        internal override byte Mode
        {
            get { return _mode; }
        }

        /// <summary>
        /// Each request carries a two-byte identifier after the mode byte.
        /// </summary>
        protected override int PIDAddressLength
        {
            get { return 2; }
        }

        protected override bool SendExpectedResponses
        {
            get { return false; }
        }

        public override PIDType PIDType
        {
            get { return PIDType.Fca; }
        }

        internal Parameter DatabaseParameter
        {
            get { return databaseParameter; }
        }
    }
}
