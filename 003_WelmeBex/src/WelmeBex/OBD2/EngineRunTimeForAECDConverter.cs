/*
 * Abstract base that requires each subclass to name one support PID and an array of timer PIDs.
 */
namespace WelmeBex.OBD2
{
    internal abstract class EngineRunTimeForAECDConverter : BaseConverter
    {
        #region Constants

        protected abstract PID SupportPid { get; }

        protected abstract PID[] TimerPids { get; }

        #endregion
    }
}
