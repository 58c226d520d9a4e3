/*
 * Abstract base that makes each subclass supply two PIDs, PID and PID2.
 */
namespace WelmeBex.OBD2
{
    internal abstract class FuelPercentageTrimConverter : BaseConverter
    {
        #region Properties

        protected abstract PID PID { get; }

        protected abstract PID PID2 { get; }

        #endregion
    }
}
