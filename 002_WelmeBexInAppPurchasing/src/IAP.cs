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

public static class IAPExtensions
{
    public static bool IsHudUnlocked(this IAP product) => product != IAP.Unknown;

    public static bool IsDashboardDesignerUnlocked(this IAP product) => product != IAP.Unknown;
}
