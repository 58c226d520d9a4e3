namespace WelmeBex.OBD2.Parameters.Converters
{
    /// <summary>
    /// Decodes monitor status for the current drive cycle.
    /// </summary>
    internal class MonitorStatusThisDriveCycleConverter : BaseGenericConverter
    {
        internal override bool IsVariableLength
        {
            get;
        }
    }
}
