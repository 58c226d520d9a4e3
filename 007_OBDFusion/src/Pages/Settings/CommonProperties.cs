namespace OBDFusion.Pages.Settings;

/// <summary>
/// What the app's pages share: the notice that a unit of measurement changed.
/// </summary>
public static class CommonProperties
{
    public static event EventHandler? UnitsOfMeasurementChanged;

    public static void RaiseUnitsOfMeasurementChanged(object sender, EventArgs e)
    {
        UnitsOfMeasurementChanged?.Invoke(sender, e);
        WelmeBex.Core.ProgramInformation.StaticData.RaiseSpeedMeasurementSystemChanged(sender, e);
    }
}
