using Microsoft.Maui.Graphics;

namespace WelmeBex.Dashboards;

/// <summary>
/// The factory layout in a vehicle's colour swatch, with the paints of its edit button.
/// </summary>
public class SwatchDashboardLayout : MyFactoryLayout
{
    public SwatchDashboardLayout(RectF rect) : base(rect) { }

    public SolidPaint EditButtonBackgroundPaint { get; } = new();

    public SolidPaint EditButtonBorderPaint { get; } = new();

    public SolidPaint EditButtonPaint { get; } = new();

    /// <summary>
    /// The handler that colours the layout by its swatch.
    /// </summary>
    public object ColorHandler { get; private set; }

    public void SetColorHandler<TSwatch>(SwatchColorHandler<TSwatch> colorHandler) => this.ColorHandler = colorHandler;
}
