using OBDFusion.Pages.Common;
using WelmeBex.Mvvm.ViewModels.Logs.Graphing;

namespace OBDFusion.Pages.Logs.Graphing;

/// <summary>
/// The live graph: each series of the first graph drawn as a line in its item's colour, and its
/// latest value shown, both renewed as each frame of values completes.
/// </summary>
public partial class GraphsPage : LifecycleContentPage, IGraphRenderer, IDrawable
{
    private readonly GraphsViewModel viewModel;

    public GraphsPage(GraphsViewModel viewModel) : base(viewModel)
    {
        InitializeComponent();
        BindingContext = this.viewModel = viewModel;
        graphView.Drawable = this;
        viewModel.SetRenderer(this);
    }

    /// <summary>
    /// The configuration's items with their series and its points.
    /// </summary>
    private IEnumerable<(WelmeBex.Graphing.GraphItem Item, SeriesGraphDataSource Source, DataPoint[] Points)> Series =>
        viewModel.GraphConfiguration is { } configuration
            ? configuration.GraphItems.Where(item => configuration.Graph.Series.ContainsKey(item.PidName)).DistinctBy(item => item.PidName)
                .Select(item => (item, source: (SeriesGraphDataSource)configuration.Graph.Series[item.PidName]))
                .Select(series => (series.item, series.source, series.source.Points.ToArray()))
            : [];

    public void NotifyFrameComplete()
    {
        values.Text = string.Join(Environment.NewLine, Series.Where(series => series.Points.Length > 0)
            .Select(series => $"{series.Item.PidLabel ?? series.Item.PidName}: {series.Points[^1].Y:0.##}"));
        graphView.Invalidate();
    }

    /// <summary>
    /// Shows the configuration built as the page appears, such as one the configuration page saved.
    /// </summary>
    protected override void OnAppearing()
    {
        base.OnAppearing();
        NotifyFrameComplete();
    }

    // The plain graph neither zooms nor pans.
    public void EnableZoomingAndPanning() { }
    public void DisableZoomingAndPanning() { }

    /// <summary>
    /// Each series across the time window that ends at its last point, up its Y axis range.
    /// </summary>
    public void Draw(ICanvas canvas, RectF dirtyRect)
    {
        foreach (var (item, source, points) in Series.Where(series => series.Points.Length > 1))
        {
            double firstX = points[^1].X - (viewModel.GraphConfiguration?.TimeWindow ?? 30), minY = source.YAxisMin, spanY = Math.Max(source.YAxisMax - minY, 1);
            PointF at(DataPoint point) => new(dirtyRect.Left + (float)((point.X - firstX) / (points[^1].X - firstX) * dirtyRect.Width),
                dirtyRect.Bottom - (float)((point.Y - minY) / spanY * dirtyRect.Height));
            canvas.StrokeColor = item.Color.AsMaui;
            for (int i = 1; i < points.Length; i++)
                canvas.DrawLine(at(points[i - 1]), at(points[i]));
        }
    }
}
