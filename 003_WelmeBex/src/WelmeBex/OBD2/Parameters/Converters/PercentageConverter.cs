using WelmeBex.OBD2.Interfaces;
using WelmeBex.OBD2.Parameters.Converters;
using WelmeBex.OBD2.Parameters.Responses;

namespace WelmeBex.OBD2.Parameters.Converters
{
    /// <summary>
    /// Percentage reading for the one PID a subclass names.
    /// </summary>
    internal abstract class PercentageConverter : BaseConverter
    {
        protected abstract PID PID { get; }
    }
}
