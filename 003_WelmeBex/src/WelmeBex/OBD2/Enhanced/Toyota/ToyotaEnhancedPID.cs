/*
 * Describes one Toyota enhanced parameter, read with mode 0xA8 and a two-byte address, with
 * expected responses not sent.
 */
using WelmeBex.OBD2.Parameters;

namespace WelmeBex.OBD2.Enhanced.Toyota
{
    public class ToyotaEnhancedPID : EnhancedPID
    {
        internal ToyotaEnhancedPID(WelmeBex.Enhanced.Toyota.Tables.Parameter parameter, ToyotaEnhancedModule module, string manufacturer, ToyotaParameterConverter converter, WelmeBex.OBD2.Units.UnitCategory unitCategory)
            : base(parameter.Name, parameter.Description, parameter.Address, module, manufacturer, converter, unitCategory, new UnitedBounds(new Bounds(double.MinValue, double.MaxValue)), new UniqueId(parameter.UniqueId))
        {
            converter.PID = this;
        }

        /// <summary>
        /// With mode 0xA8, address 0x0123 gives the payload A8 01 23, and a positive reply must
        /// start with 0xE8.
        /// </summary>
        internal override byte Mode => 0xA8;

        #region EnhancedPID Overrides

        protected override int PIDAddressLength => 2;

        protected override bool SendExpectedResponses => false;

        #endregion

        #region PID Overrides

        public override PIDType PIDType => PIDType.ToyotaEnhanced;
        #endregion
    }
}
