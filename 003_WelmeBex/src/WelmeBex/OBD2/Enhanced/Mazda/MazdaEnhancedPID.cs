/*
 * Builds an enhanced PID from a Mazda parameter row with unbounded limits, the parameter's own
 * mode and manufacturer MAZDA on every instance, then links the Ford converter back to it; PIDType
 * is always MazdaEnhanced.
 */
using WelmeBex.OBD2.Parameters;
using WelmeBex.Enhanced.Ford.Tables.Mazda;

namespace WelmeBex.OBD2.Enhanced.Mazda
{
    class MazdaEnhancedPID : EnhancedPID
    {
        readonly static string MazdaName = "MAZDA";
        readonly byte mode;

        internal MazdaEnhancedPID(MazdaParameter parameter, EnhancedModule module, Ford.FordParameterConverter converter, WelmeBex.OBD2.Units.UnitCategory unitCategory)
            : base(parameter.Name, parameter.Description, parameter.Address, module, MazdaName, converter, unitCategory, new UnitedBounds(new Bounds(double.MinValue, double.MaxValue)), new UniqueId(parameter.UniqueId))
        {
            mode = parameter.Mode;
            converter.PID = this;
        }

        internal override byte Mode
        {
            get { return mode; }
        }

        public override PIDType PIDType
        {
            get { return PIDType.MazdaEnhanced; }
        }
    }
}
