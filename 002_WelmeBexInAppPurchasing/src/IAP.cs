namespace WelmeBex.InAppPurchasing;

/// <summary>
/// The products that unlock the app's own features (HUD, dashboard designer). The store serves
/// no such product here, so none is named: every product ID parses to Unknown, which unlocks
/// nothing.
/// </summary>
public enum IAP
{
    Unknown,
}

/// <summary>
/// The groups of the app's features that a product unlocks together.
/// </summary>
public enum IAPGroup
{
    PremiumGauges,
}

public static class IAPExtensions
{
    public static bool IsHudUnlocked(this IAP product) => product != IAP.Unknown;

    public static bool IsDashboardDesignerUnlocked(this IAP product) => product != IAP.Unknown;

    /// <summary>
    /// True when the product unlocks the group's features.
    /// </summary>
    public static bool IsUnlocked(this IAP product, IAPGroup group) => group switch
    {
        IAPGroup.PremiumGauges => product != IAP.Unknown,
        _ => false,
    };
}
