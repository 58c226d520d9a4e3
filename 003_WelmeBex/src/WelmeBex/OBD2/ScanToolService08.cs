namespace WelmeBex.OBD2
{
    /// <summary>
    /// Service 08: control of on-board components and systems.
    /// </summary>
    public class ScanToolService08 : ScanToolBase
    {
        internal ScanToolService08(ScanTool scanTool) : base(scanTool)
        {
        }
    }
}
