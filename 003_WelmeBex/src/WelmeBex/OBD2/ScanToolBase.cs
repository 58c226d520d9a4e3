/*
 * Base of the ScanTool parts: keeps the owning ScanTool for subclasses to use.
 */
namespace WelmeBex.OBD2
{
    public class ScanToolBase
    {
        private readonly ScanTool scanTool;

        internal ScanToolBase(ScanTool scanTool)
        {
            this.scanTool = scanTool;
        }

        protected ScanTool ScanTool => scanTool;
    }
}
