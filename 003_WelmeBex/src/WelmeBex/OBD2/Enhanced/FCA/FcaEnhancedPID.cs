/*
 * Turns one FCA database parameter into an enhanced PID with unbounded limits from double.MinValue
 * to double.MaxValue, a two-byte address and the parameter's own mode, and keeps the parameter
 * row.
 */
using WelmeBex.OBD2.Parameters;
using WelmeBex.Enhanced.FCA.Tables;

namespace WelmeBex.OBD2.Enhanced.FCA
{
    public class FcaEnhancedPID : EnhancedPID
    {
        readonly byte _mode;
        readonly Parameter databaseParameter;

        internal FcaEnhancedPID(Parameter parameter, FcaEnhancedModule module, string manufacturer, FcaParameterConverter converter, WelmeBex.OBD2.Units.UnitCategory unitCategory)
            : base(parameter.Name, parameter.Description, parameter.Address, module, manufacturer, converter, unitCategory, new UnitedBounds(new Bounds(double.MinValue, double.MaxValue)), new UniqueId(parameter.UniqueId))
        {
            // The mode comes from the row, so FCA PIDs can use different modes, unlike the fixed
            // 0x22 of FordEnhancedPID.
            _mode = parameter.Mode;
            databaseParameter = parameter;
            // Completes the link between converter and PID; until this line the converter's PID is
            // null.
            converter.PID = this;
        }

        internal override byte Mode
        {
            get { return _mode; }
        }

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
            get { return PIDType.FcaEnhanced; }
        }

        internal Parameter DatabaseParameter
        {
            get { return databaseParameter; }
        }
    }
}
