using WelmeBex.OBD2.Interfaces;
using WelmeBex.OBD2.Parameters.Converters;
using WelmeBex.OBD2.Parameters.Responses;

namespace WelmeBex.OBD2.Parameters.Converters
{
    /// <summary>
    /// A single response yields both voltage and trim, so a subclass names the PID for each.
    /// </summary>
    internal abstract class OxygenSensorConverter : BaseConverter
    {
        protected abstract PID PIDVolts { get; }
        protected abstract PID PIDTrim { get; }
    }
}
