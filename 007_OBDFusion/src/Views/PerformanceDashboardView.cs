using WelmeBex.AppCore.Services;
using WelmeBex.Dashboards;
using WelmeBex.Dashboards.Dials;
using WelmeBex.Maui;
using WelmeBex.Mvvm.ViewModels.Performance;
using WelmeBex.OBD2;

namespace OBDFusion.Views;

/// <summary>
/// Draws the performance page's dashboard each time its layout is drawn again: each dial an
/// ellipse at its place on the layout, its pointer at its value's share of the PID's range and its
/// value in the layout's font colour; a line of text a dial below them.
/// </summary>
public class PerformanceDashboardView : ContentView, IDrawable
{
    private readonly GraphicsView graphics;
    private readonly VerticalStackLayout values = [];
    private MyFactoryLayout? layout;
    private EllipticalDashboardItem[] dials = [];

    public PerformanceDashboardView()
    {
        graphics = new GraphicsView { Drawable = this, HeightRequest = 300 };
        Content = new VerticalStackLayout { graphics, values };
    }

    protected override void OnBindingContextChanged()
    {
        base.OnBindingContextChanged();
        if (layout != null)
            layout.LayoutInvalidated -= Layout_LayoutInvalidated;
        layout = (BindingContext as PerformanceViewModel)?.DashboardLayout;
        dials = layout is null ? [] : [.. ServiceHelper.GetRequiredService<IDashboardService>().Where(dial => dial.Layout == layout)];
        values.Clear();
        foreach (var dial in dials)
            values.Add(new Label());
        if (layout != null)
            layout.LayoutInvalidated += Layout_LayoutInvalidated;
        Redraw();
    }

    private void Layout_LayoutInvalidated(object? sender, EventArgs e) => Dispatcher.Dispatch(Redraw);

    private void Redraw()
    {
        for (int i = 0; i < dials.Length; i++)
            ((Label)values[i]).Text = $"{dials[i].PID.Name}: {dials[i].Text}";
        graphics.Invalidate();
    }

    public void Draw(ICanvas canvas, RectF dirtyRect)
    {
        if (layout is null)
            return;

        float scale = Math.Min(dirtyRect.Width / layout.Rect.Width, dirtyRect.Height / layout.Rect.Height);
        var unitSystem = ServiceHelper.GetRequiredService<ScanTool>().UnitSystem;
        if (layout.FontPath is { } fontPath)
            canvas.Font = new Microsoft.Maui.Graphics.Font(fontPath);
        foreach (var dial in dials)
        {
            float radius = dial.RadiusPercentage / 100 * Math.Min(layout.Rect.Width, layout.Rect.Height) / 4 * scale;
            var centre = new PointF(dial.XCoordinatePercentage / 100 * layout.Rect.Width * scale, dial.YCoordinatePercentage / 100 * layout.Rect.Height * scale);
            canvas.StrokeColor = dial.TickPaint.Color;
            canvas.DrawEllipse(centre.X - radius, centre.Y - radius, 2 * radius, 2 * radius);

            // The pointer turns clockwise over three quarters of a turn, from the lower left.
            double share = Math.Clamp(dial.Value / dial.PID.EstimatedMaximumValue(unitSystem), 0, 1);
            double angle = (225 - 270 * share) * Math.PI / 180;
            canvas.StrokeColor = dial.NarrowPaint.Color;
            canvas.DrawLine(centre, new PointF(centre.X + (float)(0.8 * radius * Math.Cos(angle)), centre.Y - (float)(0.8 * radius * Math.Sin(angle))));

            canvas.FontColor = layout.FontColor ?? dial.FontColor;
            canvas.DrawString(dial.Text, centre.X - radius, centre.Y + radius / 3, 2 * radius, radius / 3, HorizontalAlignment.Center, VerticalAlignment.Center);
        }
    }
}
