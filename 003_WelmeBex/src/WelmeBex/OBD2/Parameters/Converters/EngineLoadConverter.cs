/*
 * PercentageConverter decodes the byte; this class only names EngineLoad as the PID.
 */
namespace WelmeBex.OBD2.Parameters.Converters
{
    internal class EngineLoadConverter : PercentageConverter
    {
        protected override PID PID => PID.SAE.EngineLoad;
    }
}
