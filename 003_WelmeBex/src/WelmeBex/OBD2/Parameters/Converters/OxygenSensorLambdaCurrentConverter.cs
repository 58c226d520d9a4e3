using WelmeBex.OBD2.Interfaces;
using WelmeBex.OBD2.Parameters.Converters;
using WelmeBex.OBD2.Parameters.Responses;

namespace WelmeBex.OBD2.Parameters.Converters
{
    /// <summary>
    /// One response yields both lambda and current, each under its own PID.
    /// </summary>
    internal abstract class OxygenSensorLambdaCurrentConverter : BaseConverter
    {
        protected abstract PID PIDLambda { get; }
        protected abstract PID PIDCurrent { get; }
    }
}
