/*
 * Abstract base that requires a supported-PID and an array of temperature PIDs from each subclass.
 */
namespace WelmeBex.OBD2
{
    internal abstract class ExhaustGasTemperatureConverter : BaseConverter
    {
        #region Constants

        protected abstract PID SupportedPid { get; }

        protected abstract PID[] TemperaturePids { get; }

        #endregion
    }
}
