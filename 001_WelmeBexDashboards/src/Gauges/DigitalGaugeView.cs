using System;
using System.Linq;

using Microsoft.Maui.Graphics;

using WelmeBex.Core;
using WelmeBex.Core.Logging;
using WelmeBex.OBD2.Filter;
using WelmeBex.Utilities;
using WelmeBex.Utilities.Settings.Dashboards;

namespace WelmeBex.Dashboards.Gauges
{
    public class DigitalGaugeView : SquareGaugeView
    {
        private double lastDrawnValue;

        private readonly WelmeBex.OBD2.Filter.SinglePoleIIRFilter filter;

        private GaugeWarning activeWarning;

        private readonly DigitalGaugeConfiguration configuration;

        protected double currentValue;

        /// <summary>
        /// The current value of the gauge. This value will be smoothed by the applied filter 
        /// before being used to draw the gauge.
        /// </summary>
        public override double CurrentValue
        {
            get => currentValue;
            set
            {
                if (RootBinding is not null && RootBinding.TryGetTarget(out LoggableItem target))
                {
#if DEBUG
                    if (target.OutOfRange(value))
                    {
                        messageLogService.LogMessage(GetType().Name, $"Logic error ... Value for {target.Title} is out of " +
                            $"range: {value}");
                    }
#endif
                    double smoothedValue = filter.Filter(value);
                    if (Double.IsNegative(smoothedValue) && !Double.IsNegative(value))
                    {
                        // This can happen if we're dealing with a negative number and we just applied the filter;
                        // a reading that is negative itself is shown as it is.
                        double lastValue = currentValue;
                        smoothedValue = filter.Filter(lastValue);

                        // If the smoothed value is still negative then it means that we have a steep transition(direction change)
                        // Therefore, we set the last transition value.
                        if (Double.IsNegative(smoothedValue))
                        {
                            filter.SetLastValue(lastValue);
                        }
                    }

                    if (!BaseDrawing.IS_EQUAL_REP(target.Value, smoothedValue, target.Epsilon) && CALC_DEVIA(target.Value, smoothedValue) > 0.0001F)
                    {
                        target.Value = smoothedValue;
                        currentValue = smoothedValue;
                        evaluateWarnings(smoothedValue);
                    }
                }
            }
        }

        private float headerFooterXOffset;

        public DigitalGaugeView(PlatformContext context, DigitalGaugeConfiguration configuration, IDashboardPreferences dashboardPreferences, IMessageLogService messageLogService)
            : base(context, configuration, dashboardPreferences, messageLogService)
        {
            this.configuration = configuration;
            filter = new SinglePoleIIRFilter();
            configuration.ConfigurationChanged += configuration_ConfigurationChanged;
            EvaluateWarnings();
        }

        /// <summary>
        /// Takes a changed configuration and draws afresh.
        /// </summary>
        public void Configure(DigitalGaugeConfiguration configuration)
        {
            EvaluateWarnings();
            lastDrawnValue = -1.0F;
            InvalidateDrawable();
        }

        private string CurrentValueString {
            get {
                if (RootBinding.TryGetTarget(out LoggableItem item))
                {
                    string valueString;

                    if (GaugeEditMode == GaugeEditMode.EDIT_MODE_ENABLED)
                    {
                        double value = (Random.Shared.Next(500) % 2) * 10 + Random.Shared.Next(0, 100);
                        valueString = item.FormatValue(value);
                    }
                    else
                    {
                        valueString = item.FormatValue(item.Value, true);
                    }

                    return valueString;
                }

                return null;
            }
        }

        public DigitalGaugeConfiguration Configuration => configuration;

        /// <summary>
        /// A digital gauge draws once it has a size and is shown, or is being edited.
        /// </summary>
        public override bool DoDrawingActivities() =>
            Width > 0 && Height > 0 && (IsVisible || IsEditModeEnabled);

        public override double FilterPole
        {
            set => filter.SetPole(value);
        }

        protected override GaugeFrameStyle FrameStyle => Configuration.Style.Frame;

        protected virtual string FooterText => RootBinding is not null
            && RootBinding.TryGetTarget(out LoggableItem item) ? item.Units : null;

        public override void Deflate()
        {
            base.Deflate();

            if (RootBinding != null)
            {
                if (RootBinding.TryGetTarget(out LoggableItem item))
                {
                    if (item.Title == "AVG MPG")
                    {
                        item.DeflateAverageValue();
                    }
                }
            }

            EvaluateWarnings();
            lastDrawnValue = -1.0F;
        }

        public void ForceCurrentValue()
        {
            if (RootBinding is not null && RootBinding.TryGetTarget(out LoggableItem item))
            {
                double oldValue = item.Value;
                item.Value = item.Value + item.Epsilon;
                CurrentValue = oldValue;
            }
        }

        public void EvaluateWarnings()
        {
            evaluateWarnings(currentValue);
        }

        private void evaluateWarnings(double value)
        {
            activeWarning = null;

            foreach (var warning in Configuration.Warnings)
            {
                if (warning.IsWarning(value))
                {
                    activeWarning = warning;
                    break;
                }
            }
        }

        protected virtual void HandleConfigurationChanged()
        {
        }

        private void configuration_ConfigurationChanged(object sender, System.EventArgs e)
        {
            EvaluateWarnings();

            if (RootBinding.TryGetTarget(out LoggableItem value))
            {
                IsVisible = IsEditModeEnabled || value.IsVisible;
                HandleConfigurationChanged();
                InvalidateDrawable();
            }
        }

        protected float HeaderFooterXOffset
        {
            get => headerFooterXOffset;
            set => headerFooterXOffset = value;
        }

        protected override void DrawForeground(ICanvas canvas, in DrawingRects drawingRects)
        {
            DrawBackdrop(canvas, drawingRects, Configuration.ForegroundColor.AsMaui);
            lastDrawnValue = double.NaN;

            if (currentValue != lastDrawnValue)
            {
                DrawForegroundCore(canvas, drawingRects);
                lastDrawnValue = currentValue;
            }
        }

        protected virtual void DrawForegroundCore(ICanvas canvas, in DrawingRects drawingRects)
        {
            DrawTitleAndFooter(canvas, drawingRects);
            drawValue(canvas, drawingRects);
        }

        protected void DrawTitleAndFooter(ICanvas canvas, in DrawingRects drawingRects)
        {
            if ((Configuration.Style & GaugeDigitalStyle.DIGITAL_STYLE_HIDE_TITLE) == 0)
            {
                drawTitle(canvas, drawingRects);
            }

            if ((Configuration.Style & GaugeDigitalStyle.DIGITAL_STYLE_HIDE_FOOTER) == 0)
            {
                drawFooter(canvas, drawingRects);
            }
        }

        private void drawValue(ICanvas canvas, in DrawingRects drawingRects, IFont font = null)
        {
            if (currentValue != lastDrawnValue)
            {
                var fontSize32 = (float)Configuration.FontConfiguration.MidFontSize;
                string valueString = CurrentValueString;
                var size = canvas.GetStringSize(valueString, font, fontSize32);
                while (fontSize32 > 1.0F && (size.Width > (drawingRects.Width - drawingRects.Width * 0.05F) || size.Height > (drawingRects.Height - drawingRects.Height * 0.005F)))
                {
                    fontSize32 = fontSize32 - 1.0F;
                    size = canvas.GetStringSize(valueString, font, fontSize32);
                }

                // We have to maintain a backup copy here because Graphics is NOT stable for MAUI for some weird reason.
                //
                Color textColor = Configuration.FontConfiguration.TextColor;

                // Make sure the value is unstriped...
                //
                var unstripedActiveWarning = activeWarning;

                canvas.SaveState();
                {
                    canvas.FontSize = fontSize32;

                    if (unstripedActiveWarning is not null)
                    {
                        canvas.FontColor = unstripedActiveWarning.WarningColor;
                        if (IsEditModeEnabled)
                        {
                            double valueRange = unstripedActiveWarning.UpperValue - unstripedActiveWarning.LowerValue;
                            double blockSize = valueRange / 5;
                            double factor = Random.Shared.Next((int)valueRange);
                            if (factor < blockSize)
                            {
                                activeWarning = null;
                            }
                        }
                    }
                    else if (IsEditModeEnabled && !double.IsNaN(Configuration.MinValue) && Configuration.Warnings.Any())
                    {
                        if (Random.Shared.Next(500) % 2 == 0)
                        {
                            activeWarning = Configuration.Warnings[0];
                            canvas.FontColor = activeWarning.WarningColor;
                        }
                    }

                    canvas.DrawString(valueString, drawingRects.Width * (0.5F + headerFooterXOffset), drawingRects.HalfHeight, drawingRects.Width, drawingRects.Height,
                        HorizontalAlignment.Center, VerticalAlignment.Center);

                    activeWarning = unstripedActiveWarning;
                }
                canvas.RestoreState();
                Configuration.FontConfiguration.TextColor = textColor;
            }
        }

        private void drawTitle(ICanvas canvas, in DrawingRects drawingRects, IFont font = null)
        {
            if (RootBinding.TryGetTarget(out LoggableItem item) 
                && !String.IsNullOrWhiteSpace(item.Title))
            {
                canvas.DrawString(item.Title, drawingRects.Width * (0.5F + headerFooterXOffset), drawingRects.Height * 0.075F, drawingRects.Width,
                    drawingRects.Height * 0.1F, HorizontalAlignment.Center, VerticalAlignment.Top);
            }
        }

        private void drawFooter(ICanvas canvas, in DrawingRects drawingRects, IFont font = null)
        {
            string footerText = FooterText;

            if (!String.IsNullOrWhiteSpace(footerText))
            {
                const float bottomMargin = 2.0F;
                var footerSize = canvas.GetStringSize(footerText, font, (float)Configuration.FontConfiguration.MidFontSize);
                float top = (float)Math.Max(0.0, drawingRects.Height - footerSize.Height) - bottomMargin;
                canvas.DrawString(footerText, drawingRects.Width * (0.5F + headerFooterXOffset), top, drawingRects.Width,
                    drawingRects.Height * 0.15F, HorizontalAlignment.Center, VerticalAlignment.Bottom);
            }
        }
    }
}
