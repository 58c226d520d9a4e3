/*
 * Abstract catalyst-temperature converter base; each subclass must supply a PID.
 */
namespace WelmeBex.OBD2
{
    internal abstract class CatalystTempConverter : BaseConverter
    {
        #region Properties

        protected abstract PID PID { get; }

        #endregion
    }
}
