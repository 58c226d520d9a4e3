namespace WelmeBex.Mvvm.Core.Resources;

/// <summary>
/// Texts the view models share.
/// </summary>
public static class CommonStrings
{
    public static string FeaturePremiumOnly => "This feature is part of the premium package. Open the extras to purchase it.";
}
