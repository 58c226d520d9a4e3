namespace WelmeBex.Dashboards.Gauges;

using Microsoft.Maui.Graphics;
using WelmeBex.Utilities.Settings.Dashboards;

/// <summary>
/// A class to draw grid lines on a dashboard
/// </summary>
public class GridLinesView : GraphicsView, IDrawable
{
    /// <summary>
    /// The dashboard preferences.
    /// </summary>
    private readonly IDashboardPreferences dashboardPreferences;

    /// <summary>
    /// Initializes a new instance of the <see cref="GridLinesView" /> class.
    /// </summary>
    /// <param name="dashboardPreferences">The dashboard preferences</param>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public GridLinesView(IDashboardPreferences dashboardPreferences)
    {
        this.dashboardPreferences = dashboardPreferences;
        // The view draws itself, so Draw below is called on each redraw.
        Drawable = this;
    }

    /// <summary>
    /// Draws in the specified canvas.
    /// </summary>
    /// <param name="canvas">The canvas.</param>
    /// <param name="dirtyRect">The dirty rectangle.</param>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Draw(ICanvas canvas, RectF dirtyRect)
    {
        var dashboardSnapMode = dashboardPreferences.SnapToGrid;
        // When snapping is disabled nothing is drawn, so the grid appears and disappears along
        // with the snap setting.
        if (dashboardSnapMode == DashboardSnapToGridMode.Disabled)
        {
            return;
        }

        var rect = new Microsoft.Maui.Graphics.Rect(dirtyRect.X, dirtyRect.Y, dirtyRect.Width, dirtyRect.Height);
        canvas.StrokeColor = Microsoft.Maui.Graphics.Color.FromInt((int)WelmeBex.Core.Graphics.Color.Argb(140, 215, 215, 215));
        DrawGridLines(canvas, rect, dashboardSnapMode);
    }

    /// <summary>
    /// Draws the grid lines.
    /// </summary>
    /// <param name="canvas">The canvas.</param>
    /// <param name="bounds">The bounds.</param>
    /// <param name="snapMode">The snap mode.</param>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void DrawGridLines(ICanvas canvas, Microsoft.Maui.Graphics.Rect bounds, DashboardSnapToGridMode snapMode)
    {
        // The numeric value of the snap mode is used directly as the spacing in pixels, so every
        // mode other than Disabled must map to a positive number.
        var gridSpacing = (int)snapMode;
        var startX = (float)bounds.Left;
        var startY = (float)bounds.Top;
        var maxX = (float)bounds.Right;
        var maxY = (float)bounds.Bottom;

        // Lines start at zero instead of at the dirty rectangle's left edge, so they stay on the
        // same grid positions however much of the view is redrawn.
        for (var x = 0; x < maxX; x += gridSpacing)
        {
            canvas.DrawLine(x, startY, x, maxY);
        }

        for (var y = 0; y < maxY; y += gridSpacing)
        {
            canvas.DrawLine(startX, y, maxX, y);
        }
    }
}
