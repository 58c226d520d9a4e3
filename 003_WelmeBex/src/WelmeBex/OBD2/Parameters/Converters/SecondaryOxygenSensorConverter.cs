using WelmeBex.OBD2.Units;
using WelmeBex.OBD2.Parameters.Responses;

namespace WelmeBex.OBD2.Parameters.Converters
{
    /// <summary>
    /// A secondary oxygen sensor trim response can carry two banks, with PID2 used for the second
    /// one.
    /// </summary>
    internal abstract class SecondaryOxygenSensorConverter : BaseConverter
    {
        protected abstract PID PID
        {
            get;
        }

        protected abstract PID PID2
        {
            get;
        }

        internal override bool IsVariableLength
        {
            get;
        }
    }
}
