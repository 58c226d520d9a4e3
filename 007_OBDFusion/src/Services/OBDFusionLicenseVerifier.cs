using WelmeBex.InAppPurchasing;
using WelmeBex.OBD2.Enhanced;

namespace OBDFusion.Services;

/// <summary>
/// The app's licence verifier for enhanced diagnostics: a feature group is licensed when the
/// purchase service says it was bought.
/// </summary>
public class OBDFusionLicenseVerifier(InAppPurchaseService inAppPurchaseService) : IEnhancedDiagnosticLicenseVerifier
{
    public LicensedFeatureAttributes GetLicensedFeatureAttributes(string groupName) => inAppPurchaseService.GetLicensedFeatureAttributes(groupName);
}
