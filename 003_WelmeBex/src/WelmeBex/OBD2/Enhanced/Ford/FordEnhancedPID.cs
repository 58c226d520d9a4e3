/*
 * Builds an enhanced PID from a Ford database parameter with unbounded limits. The PID type is
 * passed in, so the MDB provider gives Mazda modules PIDs of this class that report MazdaEnhanced.
 */
using WelmeBex.OBD2.Parameters;
using WelmeBex.Enhanced.Ford.Tables;

namespace WelmeBex.OBD2.Enhanced.Ford
{
    public class FordEnhancedPID : EnhancedPID
    {
        readonly PIDType pidType;
        int mdxDocumentId;

        internal FordEnhancedPID(Parameter parameter, EnhancedModule module, string manufacturer, PIDType pidType, FordParameterConverter converter, WelmeBex.OBD2.Units.UnitCategory unitCategory)
            : base(parameter.Name, parameter.Description, parameter.Address, module, manufacturer, converter, unitCategory, new UnitedBounds(new Bounds(double.MinValue, double.MaxValue)), new UniqueId(parameter.UniqueId))
        {
            this.pidType = pidType;
            converter.PID = this;
        }

        internal override byte Mode
        {
            // Fixed at 0x22 for every PID of this class; the parameter's own fields are not
            // consulted for the mode.
            get { return 0x22; }
        }

        public override PIDType PIDType
        {
            get { return pidType; }
        }

        internal int MdxDocumentId
        {
            get { return mdxDocumentId; }
            set { mdxDocumentId = value; }
        }
    }
}
