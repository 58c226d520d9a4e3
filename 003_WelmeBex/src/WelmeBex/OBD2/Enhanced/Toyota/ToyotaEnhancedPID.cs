using WelmeBex.OBD2.Parameters;

namespace WelmeBex.OBD2.Enhanced.Toyota
{
    /// <summary>
    /// Toyota PIDs use mode 0xA8 with a two-byte address and send no expected responses.
    /// </summary>
    public class ToyotaEnhancedPID : EnhancedPID
    {
        internal override byte Mode => 0xA8;

        #region EnhancedPID Overrides

        protected override int PIDAddressLength => 2;

        protected override bool SendExpectedResponses => false;

        #endregion

        #region PID Overrides

        public override PIDType PIDType => PIDType.Enhanced;
        #endregion
    }
}
