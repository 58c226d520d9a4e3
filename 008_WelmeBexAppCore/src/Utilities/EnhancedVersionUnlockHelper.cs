using WelmeBex.InAppPurchasing;

namespace WelmeBex.Utilities;

/// <summary>
/// Tells whether the app's enhanced version is unlocked: one of its products is purchased.
/// </summary>
public static class EnhancedVersionUnlockHelper
{
    /// <summary>
    /// The app's purchases, handed in when the app builds its services.
    /// </summary>
    public static IInAppPurchaseService? InAppPurchaseService { get; set; }

    public static bool IsUnlocked() =>
        InAppPurchaseService?.GetLicenseFeatureInformation().Any(feature => feature.Purchased) == true;
}
