using WelmeBex.Enhanced.Ford.Utilities;
using WelmeBex.OBD2.Parameters.Converters;

namespace WelmeBex.OBD2.Enhanced.Ford
{
    /// <summary>
    /// Converter for Ford PIDs. It wraps an IParameterConverter and applies a unit scale factor.
    /// </summary>
    class FordParameterConverter : BaseConverter
    {
        readonly IParameterConverter converter;
        EnhancedPID pid;
        double unitScaleFactor;

        internal EnhancedPID PID
        {
            get { return pid; }
            set { pid = value; }
        }

        internal double UnitScaleFactor
        {
            get { return unitScaleFactor; }
            set { unitScaleFactor = value; }
        }
    }
}
