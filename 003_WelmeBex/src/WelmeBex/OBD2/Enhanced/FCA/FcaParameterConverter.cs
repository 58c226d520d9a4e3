using WelmeBex.OBD2.Parameters.Converters;
using WelmeBex.Enhanced.FCA.Utilities;

namespace WelmeBex.OBD2.Enhanced.FCA
{
    /// <summary>
    /// Converter for FCA PIDs. It holds the unit scale, offset and inversion flag applied around
    /// the wrapped ParameterConverter.
    /// </summary>
    class FcaParameterConverter : BaseConverter
    {
        readonly ParameterConverter converter;
        FcaEnhancedPID pid;
        double unitScaleFactor;
        double unitOffset;
        bool unitInvertValue;

        internal FcaEnhancedPID PID
        {
            get { return pid; }
            set { pid = value; }
        }

        internal double UnitScaleFactor
        {
            get { return unitScaleFactor; }
            set { unitScaleFactor = value; }
        }

        internal double UnitOffset
        {
            get { return unitOffset; }
            set { unitOffset = value; }
        }

        internal bool UnitInvertValue
        {
            get { return unitInvertValue; }
            set { unitInvertValue = value; }
        }
    }
}
