/*
 * Checks whether a scan tool is licensed and supplies the message and resolution shown when it is
 * not.
 */
using WelmeBex.OBD2.Communications;

namespace WelmeBex.OBD2.Enhanced
{
    public interface IEnhancedDiagnosticLicenseInterfaceRestriction
    {
        bool IsLicensed(ScanTool scanTool);
        string LicenseRestrictedMessage { get; }
        string LicenseRestrictedResolution { get; }
    }
}
