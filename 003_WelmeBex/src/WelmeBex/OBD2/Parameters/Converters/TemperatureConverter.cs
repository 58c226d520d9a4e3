using WelmeBex.OBD2.Interfaces;
using WelmeBex.OBD2.Parameters.Converters;
using WelmeBex.OBD2.Parameters.Responses;

namespace WelmeBex.OBD2.Parameters.Converters
{
    /// <summary>
    /// Temperature reading for the one PID a subclass names.
    /// </summary>
    internal abstract class TemperatureConverter : BaseConverter
    {
        protected abstract PID PID { get; }
    }
}
