/*
 * Shows a gauge's recent values as a graph, with the title and units over it. Every value set is
 * added to a DataBuffer sized to the face width in pixels; deactivating, deflating or changing the
 * bound item clears it. DrawForegroundCore fills and clips to the face, then drawGraph draws the
 * labelled grid, the axes and the points scaled between the chosen limits, newest at the right.
 */
using Microsoft.Maui.Graphics;

using WelmeBex.Core;
using WelmeBex.Core.Logging;
using WelmeBex.Utilities;
using WelmeBex.Utilities.Settings.Dashboards;
using WelmeBex.Maui.Graphics;

namespace WelmeBex.Dashboards.Gauges
{
    public class GraphGaugeView : DigitalGaugeView
    {
        /// <summary>
        /// Its capacity follows the face width in whole pixels.
        /// </summary>
        private readonly DataBuffer dataBuffer;

        private GraphGaugeConfiguration graphConfiguration;

        /// <summary>
        /// Set by each new value and cleared once a foreground pass has drawn the graph.
        /// </summary>
        private bool requiresRedraw;

        public GraphGaugeView(PlatformContext context, GraphGaugeConfiguration configuration, IDashboardPreferences dashboardPreferences, IMessageLogService messageLogService)
            : base(context, configuration, dashboardPreferences, messageLogService)
        {
            dataBuffer = new DataBuffer();
            initializeOnCreate(configuration);
        }

        public override double CurrentValue
        {
            get => base.CurrentValue;
            set
            {
                // The raw value is buffered before the base smooths it, so the trace shows
                // unfiltered readings while the text shows the filtered value; it is buffered even
                // when the base has no bound item.
                dataBuffer.Add(value);
                requiresRedraw = true;

                base.CurrentValue = value;
            }
        }

        protected override string FooterText => RootBinding is not null &&
            RootBinding.TryGetTarget(out LoggableItem value) ? value.Units : null;

        private void initializeOnCreate(GraphGaugeConfiguration configuration)
        {
            graphConfiguration = configuration;
            resizeBuffer();
        }

        private void resizeBuffer()
        {
            // Skipped until the view has a positive size; example: a 200 by 100 view has an
            // 80-pixel face, so the buffer holds 80 points.
            if (DrawingRects.Width > 0.0F && DrawingRects.Height > 0.0F)
            {
                dataBuffer.SetBufferSize((int)DrawingRects.FaceRect.Width);
            }
        }

        protected override void OnSizeChanged()
        {
            resizeBuffer();
            base.OnSizeChanged();
        }

        /// <summary>
        /// Clears the trace, so no old points stay on screen.
        /// </summary>
        public void ClearGraphPoints()
        {
            dataBuffer.Clear();
            InvalidateDrawable();
        }

        public override void SetNotActive()
        {
            base.SetNotActive();
            dataBuffer.Clear();
        }

        public override void Deflate()
        {
            base.Deflate();
            dataBuffer.Clear();
        }

        public override void NotifyLoggableItemChanged()
        {
            dataBuffer.Clear();
            base.NotifyLoggableItemChanged();
        }

        protected override void HandleConfigurationChanged()
        {
            // Queued canvas operations are dropped when the held configuration's graph type
            // differs from the current one.
            if (graphConfiguration.GraphType != ((GraphGaugeConfiguration)Configuration).GraphType)
            {
                RemoveGraphOperation(null);
            }

            // Adopting the configuration again also resizes the buffer to the current face.
            initializeOnCreate((GraphGaugeConfiguration)Configuration);
            InvalidateSurface();
            base.HandleConfigurationChanged();
        }

        protected override void DrawForegroundCore(ICanvas canvas, in DrawingRects drawingRects)
        {
            {
                canvas.SaveState();
                {
                    // Shifts by the offset between the rim and face centres; For centres both
                    // squares in the view, so with its rectangles there is no shift.
                    canvas.Translate(drawingRects.RimRect.Center.X - drawingRects.FaceRect.Center.X,
                        drawingRects.RimRect.Center.Y - drawingRects.FaceRect.Center.Y);
                    DrawBackdrop(canvas, drawingRects, Configuration.ForegroundColor.AsMaui);
                    canvas.SaveState();
                    {
                        // The face is filled first, then the buffer is drawn inside it and the
                        // title and footer are drawn on top.
                        canvas.FillColor = Configuration.ForegroundColor.AsMaui;
                        canvas.FillRectangle(drawingRects.FaceRect);
                        // Clipping to the face keeps grid lines and points inside it; the inner
                        // SaveState/RestoreState pair drops the clip before the outer one undoes
                        // the shift.
                        canvas.ClipRectangle(drawingRects.FaceRect);
                        drawGraph(canvas, drawingRects.FaceRect);
                        DrawTitleAndFooter(canvas, drawingRects);
                        requiresRedraw = false;
                    }
                    canvas.RestoreState();
                }
                canvas.RestoreState();
            }
        }
    
        /// <summary>
        /// Draws the grid with its labels, the axes and the buffered values, oldest at the left,
        /// between the configured minimum and maximum, or the buffer's own with auto min/max.
        /// </summary>
        private void drawGraph(ICanvas canvas, RectF face)
        {
            GaugeGraphAxisStyle axis = graphConfiguration.GraphStyle.Axis;
            double[] points = dataBuffer.Points;
            // With automatic limits and points in the buffer, the buffer's own extremes are used;
            // otherwise the configured ones.
            double min = graphConfiguration.AutoMinMax && points.Length > 0 ? dataBuffer.MinValue : graphConfiguration.MinValue;
            double max = graphConfiguration.AutoMinMax && points.Length > 0 ? dataBuffer.MaxValue : graphConfiguration.MaxValue;
            // When max is not above min, as with both 0, the bound item's own minimum and maximum
            // are used.
            if (max <= min && RootBinding is not null && RootBinding.TryGetTarget(out LoggableItem item))
            {
                (min, max) = (item.MinimumValue, item.MaximumValue);
            }

            // A range of 1 keeps the scale from dividing by zero when the limits are still equal.
            double range = max > min ? max - min : 1.0;
            // Values are clamped to the limits; example with a face from y 10 to 90, min 0 and
            // range 100: 25 maps to 70, and 150 maps to the top, 10.
            float Y(double value) => face.Bottom - (float)((Math.Clamp(value, min, min + range) - min) / range) * face.Height;

            canvas.StrokeColor = axis.GridColor.AsMaui;
            canvas.StrokeSize = axis.GridLineWidth;
            canvas.FontColor = axis.GridColor.AsMaui;
            canvas.FontSize = (float)Configuration.FontConfiguration.MidFontSize * axis.LabelFontScale;
            for (int label = 0; label < axis.NumberOfYAxisLabels; label++)
            {
                // Labels are spread evenly from min to max, 0, 25, 50, 75 and 100 for five labels
                // over 0 to 100; Math.Max keeps a single label from dividing by zero.
                double value = min + range * label / Math.Max(1, axis.NumberOfYAxisLabels - 1);
                canvas.DrawLine(face.Left, Y(value), face.Right, Y(value));
                // Each label sits in a box one tenth of the face high whose bottom is its grid
                // line.
                canvas.DrawString(value.ToString(Configuration.FormatString, CultureInfo.CurrentCulture), face.Left + 2, Y(value) - face.Height * 0.1F,
                    face.Width, face.Height * 0.1F, HorizontalAlignment.Left, VerticalAlignment.Bottom);
            }

            canvas.StrokeColor = axis.AxisColor.AsMaui;
            canvas.StrokeSize = axis.AxisLineWidth;
            canvas.DrawLine(face.Left, face.Top, face.Left, face.Bottom);
            canvas.DrawLine(face.Left, face.Bottom, face.Right, face.Bottom);

            if (points.Length == 0)
            {
                // With no points only the grid and axes are drawn.
                return;
            }

            // The step is about one pixel once the buffer fills the face; example: a face 80 wide
            // with 40 points gives a step of 80 / 79, and the first point starts 39 steps left of
            // the right edge, so the newest is at the right.
            float step = face.Width / Math.Max(1, Math.Max(points.Length, (int)face.Width) - 1);
            float x = face.Right - step * (points.Length - 1);
            canvas.StrokeColor = axis.GraphColor.AsMaui;
            canvas.FillColor = axis.GraphColor.AsMaui;
            canvas.StrokeSize = axis.GraphLineWidth;
            var line = new PathF(x, Y(points[0]));
            for (int index = 0; index < points.Length; index++, x += step)
            {
                if (graphConfiguration.GraphType == GraphGaugeType.DOT)
                {
                    canvas.FillCircle(x, Y(points[index]), Math.Max(1.0F, axis.GraphLineWidth));
                }
                else
                {
                    line.LineTo(x, Y(points[index]));
                }
            }

            if (graphConfiguration.GraphType == GraphGaugeType.CHART)
            {
                // After the loop x is one step past the last point, hence x - step; the chart
                // closes down to the bottom and back under the first point before filling.
                line.LineTo(x - step, face.Bottom);
                line.LineTo(face.Right - step * (points.Length - 1), face.Bottom);
                line.Close();
                canvas.FillPath(line);
            }
            else if (graphConfiguration.GraphType == GraphGaugeType.LINE)
            {
                // Dots were drawn in the loop, so only the line type strokes the path.
                canvas.DrawPath(line);
            }
        }
    }
}
