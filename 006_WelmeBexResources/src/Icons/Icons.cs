namespace WelmeBex.Resources.Icons;

/// <summary>
/// The names of the app's icon images.
/// </summary>
public static class Icons
{
    public const string Indicator = "indicator.png";
    public const string IndicatorOff = "indicator_off.png";
    public const string Start = "start.png";
    public const string StopData = "stop_data.png";
    public const string StopCsv = "stop_csv.png";
    public const string Delete = "delete.png";
}
