using WelmeBex.Core.Graphics;
using WelmeBex.OBD2.Parameters;
using WelmeBex.OBD2.Units;

namespace WelmeBex.Graphing;

/// <summary>
/// One PID on a graph: its colour, and how its vertical axis is scaled (in the PID's OBD unit).
/// </summary>
public record GraphItem
{
    public GraphItem(PID pid, Color color)
    {
        PID = pid;
        PidName = pid.Name;
        Color = color;
        Unit = pid.UnitGroup?.Metric;
        Range = pid.Bounds?.Metric;
    }

    public PID PID { get; }
    public string PidName { get; set; }
    public string? PidLabel { get; init; }
    public string? PidUnitsName { get; set; }
    public Color Color { get; }
    public bool IsEnabled { get; set; } = true;
    public bool IsSmoothingEnabled { get; set; }
    public AxisScalingType AxisScalingType { get; set; }
    public double? AxisMinimum { get; set; }
    public double? AxisMaximum { get; set; }
    public Bounds? Range { get; }
    public Unit? Unit { get; }

    /// <summary>
    /// The units name kept when the item was configured, else the PID's unit in the unit system.
    /// </summary>
    public string GetFormattedUnitsNameAtConfigurationTime(UnitSystem unitSystem) =>
        PidUnitsName ?? (PID.UnitGroup == null ? string.Empty : unitSystem.GetUnit(PID.UnitGroup).Name);
}

public enum AxisScalingType
{
    Automatic,
    Manual,
}

/// <summary>
/// The colours graph items start with.
/// </summary>
public static class RGraphColor
{
    public static Color Red => Color.Red;
}
