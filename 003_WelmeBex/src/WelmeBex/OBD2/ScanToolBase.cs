namespace WelmeBex.OBD2
{
    /// <summary>
    /// This base class gives each feature area access to the ScanTool instance it belongs to.
    /// </summary>
    public class ScanToolBase
    {
        private readonly ScanTool scanTool;

        protected ScanTool ScanTool => scanTool;
    }
}
