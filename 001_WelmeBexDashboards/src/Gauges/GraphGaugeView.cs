using Microsoft.Maui.Graphics;

using WelmeBex.Core;
using WelmeBex.Core.Logging;
using WelmeBex.Utilities.Settings.Dashboards;
using WelmeBex.Maui.Graphics;

namespace WelmeBex.Dashboards.Gauges
{
    public class GraphGaugeView : DigitalGaugeView
    {
        private readonly DataBuffer dataBuffer;

        private GraphGaugeConfiguration graphConfiguration;

        private bool requiresRedraw;

        /// <summary>
        /// Every raw sample is buffered before smoothing, so the graph records values that the base
        /// class may skip as unchanged.
        /// </summary>
        public override double CurrentValue
        {
            get => CurrentValue;
            set
            {
                dataBuffer.AddValue(value);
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

        /// <summary>
        /// The buffer is only sized once the layout has a positive size, and it uses the face
        /// rectangle's dimensions.
        /// </summary>
        private void resizeBuffer()
        {
            if (DrawingRects.Width > 0.0F && DrawingRects.Height > 0.0F)
            {
                dataBuffer.Create(1, (float)1.0, DrawingRects.FaceRect.Width, DrawingRects.FaceRect.Height);
            }
        }

        public override void SetNotActive()
        {
            base.SetNotActive();
            dataBuffer.ResetAverageValue();
        }

        public override void Deflate()
        {
            base.Deflate();
            dataBuffer.ResetAverageValue();
        }

        public override void NotifyLoggableItemChanged()
        {
            dataBuffer.ResetAverageValue();
            base.NotifyLoggableItemChanged();
        }

        protected override void HandleConfigurationChanged()
        {
            // The stored configuration is compared before it is replaced, which is what lets a
            // change of graph type be detected.
            if (graphConfiguration.GraphType != ((GraphGaugeConfiguration)Configuration).GraphType)
            {
                RemoveGraphOperation(null);
            }

            initializeOnCreate((GraphGaugeConfiguration)Configuration);
            InvalidateSurface();
            base.HandleConfigurationChanged();
        }

        protected override void DrawForegroundCore(ICanvas canvas, in DrawingRects drawingRects)
        {
            {
                canvas.SaveState();
                {
                    // The offset moves drawing from the face centre to the rim centre.
                    canvas.Translate(drawingRects.RimRect.Center.X - drawingRects.FaceRect.Center.X,
                        drawingRects.RimRect.Center.Y - drawingRects.FaceRect.Center.Y);
                    DrawBackdrop(canvas, drawingRects, Configuration.ForegroundColor.AsMaui);
                    canvas.SaveState();
                    {
                        // The buffer is drawn first, then the face is filled over it and the title
                        // and footer are drawn on top.
                        dataBuffer.Draw(canvas);
                        canvas.FillColor = Configuration.ForegroundColor.AsMaui;
                        canvas.FillRectangle(drawingRects.FaceRect);
                        canvas.ClipRectangle(drawingRects.FaceRect);
                        DrawTitleAndFooter(canvas, drawingRects);
                        requiresRedraw = false;
                    }
                    canvas.RestoreState();
                }
                canvas.RestoreState();
            }
        }
    }
}
