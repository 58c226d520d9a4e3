/*
 * Holds power-save settings for a scan tool, and its internal constructor lets only this assembly
 * create one.
 */
namespace WelmeBex.OBD2
{
    public class ScanToolPowerSave : ScanToolBase
    {
        PowerSaveSettings powerSaveSettings;

        internal ScanToolPowerSave(ScanTool scanTool) : base(scanTool)
        {
        }
    }
}
