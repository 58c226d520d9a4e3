/*
 * Stores the enhanced diagnostic manager handed to the purchase service, replacing any manager set
 * earlier.
 */
using WelmeBex.OBD2.Enhanced;

namespace WelmeBex.InAppPurchasing;

public partial class InAppPurchaseService : IInAppPurchaseService
{
    private IEnhancedDiagnosticManager enhancedDiagnosticManager;

    public void SetEnhancedDiagnosticManager(IEnhancedDiagnosticManager enhancedDiagnosticManager)
        => this.enhancedDiagnosticManager = enhancedDiagnosticManager;
}
