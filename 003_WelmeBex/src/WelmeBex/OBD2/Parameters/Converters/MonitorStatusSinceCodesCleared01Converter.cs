namespace WelmeBex.OBD2.Parameters.Converters
{
    /// <summary>
    /// Decodes monitor status since the trouble codes were cleared.
    /// </summary>
    internal class MonitorStatusSinceCodesCleared01Converter : BaseGenericConverter
    {
        internal override bool IsVariableLength
        {
            get;
        }
    }
}
