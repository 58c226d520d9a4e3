namespace WelmeBex.Utilities.Core;

/// <summary>
/// The OBD requirement a vehicle reports it was built to (SAE J1979 PID 1C).
/// </summary>
public enum OBD_Standards
{
    CARB = 1,
    EPA = 2,
}

/// <summary>
/// The kind of OBD the vehicle speaks.
/// </summary>
public enum OBD_Type
{
    II,
    WWH_OBDII,
    WWH_OBD_Class_B,
    WWH_OBD_Class_C,
}

/// <summary>
/// Texts shared by the trouble-code screens.
/// </summary>
public static class DTCs
{
    public const string Unknown = "Unknown";
}

/// <summary>
/// Marks on the buttons of a report row.
/// </summary>
public static class OffsetButton
{
    public const string ExpandSelector = "▸";
}
