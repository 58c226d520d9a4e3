namespace WelmeBex.Utilities.VehicleManagement;

/// <summary>
/// One change of a vehicle's coding: its name, the settings before and after, and when.
/// </summary>
public class VehicleEnhancedCodingHistoryItem
{
    public string Name { get; set; }

    public string PreviousSetting { get; set; }

    public string NewSetting { get; set; }

    public string Time { get; set; }
}
