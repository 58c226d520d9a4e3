using Microsoft.Maui.Graphics;
using WelmeBex.AppCore.Services;
using WelmeBex.OBD2.DataItems;
using WelmeBex.OBD2.Parameters;

namespace WelmeBex.Dashboards.Dials;

/// <summary>
/// An elliptical dial of one PID on a dashboard layout, placed and sized by percentages of the layout.
/// </summary>
public abstract class EllipticalDashboardItem
{
    protected EllipticalDashboardItem(IDashboardPageLayout layout, IDashboardService dashboardService)
    {
        this.Layout = layout;
        this.DashboardService = dashboardService;
    }

    public IDashboardPageLayout Layout { get; }

    public IDashboardService DashboardService { get; }

    /// <summary>
    /// The PID the dial shows.
    /// </summary>
    public abstract PID PID { get; }

    public PID[] PIDs => [this.PID];

    /// <summary>
    /// The value's number format: the PID's decimal places.
    /// </summary>
    public string FormatString => "F" + this.PID.NumberOfDecimalPlaces;

    public double Value { get; private set; }

    public string Text { get; private set; } = string.Empty;

    public Color FontColor { get; set; }

    public string FontPath { get; set; }

    public SolidPaint TickPaint { get; } = new();

    public SolidPaint BoldPaint { get; } = new();

    public SolidPaint NumberPaint { get; } = new();

    public SolidPaint Paint { get; } = new();

    public SolidPaint NarrowPaint { get; } = new();

    public float LabelTextSizePercentage { get; set; }

    public float BoldPointsPercentage { get; set; }

    public float RadiusPercentage { get; set; }

    public float XCoordinatePercentage { get; set; }

    public float YCoordinatePercentage { get; set; }

    /// <summary>
    /// Shows the item's value and text.
    /// </summary>
    public void SetPIDResponse(PIDLoggableItem pidLoggableItem)
    {
        this.Value = pidLoggableItem.Value;
        this.Text = pidLoggableItem.Text;
    }
}
