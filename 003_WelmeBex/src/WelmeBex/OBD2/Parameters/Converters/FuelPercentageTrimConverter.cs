using WelmeBex.OBD2.Parameters.Responses;
using WelmeBex.OBD2.Units;

namespace WelmeBex.OBD2.Parameters.Converters
{
    /// <summary>
    /// A fuel trim response can carry one or two banks, with PID2 used for the second value when it
    /// is present.
    /// </summary>
    internal abstract class FuelPercentageTrimConverter : BaseConverter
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
