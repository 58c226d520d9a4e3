/*
 * Looks up the licensed feature attributes for a group name.
 */
namespace WelmeBex.OBD2.Enhanced
{
    public interface IEnhancedDiagnosticLicenseVerifier
    {
        LicensedFeatureAttributes GetLicensedFeatureAttributes(string groupName);
    }
}
