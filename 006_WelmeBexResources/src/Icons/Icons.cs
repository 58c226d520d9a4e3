namespace WelmeBex.Resources.Icons;

/// <summary>
/// The names of the app's icon images.
/// </summary>
public static class Icons
{
    public const string Indicator = "indicator.png";
    public const string IndicatorOff = "indicator_off.png";
}
