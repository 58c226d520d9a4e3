/*
 * Base view for the dashboard gauges: it is its own drawable and keeps edit mode, touch handling,
 * warnings and a queue of one-off canvas operations for its subclasses. Each Draw first runs and
 * empties the queued operations, then, when DoDrawingActivities allows, has the subclass draw
 * background and foreground, adding a red bounding box and a resize corner in edit mode. Edit mode
 * decides the bounding box, whether touches reach the view and whether a drag moves or resizes it;
 * a deactivated view is deflated and hidden unless it is being edited.
 */
using System;

using Microsoft.Maui;
using Microsoft.Maui.Graphics;
using Microsoft.Maui.Controls;

using WelmeBex.Core;
using WelmeBex.Core.Graphics;
using WelmeBex.Core.Logging;
using WelmeBex.Utilities;
using WelmeBex.Utilities.Settings.Dashboards;

namespace WelmeBex.Dashboards.Gauges
{
    public abstract partial class GaugeView : GraphicsView, IGaugeView, IPanelLayoutLocation, IHandleTouchMotion, Microsoft.Maui.Graphics.IDrawable
    {
        /// <summary>
        /// Supplies the travelling flag that decides touch input outside edit mode, the
        /// glass-effect settings and the touch handler's preferences.
        /// </summary>
        private readonly WelmeBex.Utilities.Settings.Dashboards.IDashboardPreferences dashboardPreferences;

        protected readonly IMessageLogService messageLogService;

        /// <summary>
        /// Written only through the GaugeEditMode setter, which also sets the bounding box and
        /// input transparency.
        /// </summary>
        private GaugeEditMode gaugeEditMode;

        private bool displayBoundingBox;

        /// <summary>
        /// Built on the first touch, from the layout location held at that moment.
        /// </summary>
        private TouchMotionHandler _touchMotionHandler;
        private System.EventHandler editModeChanged;

        protected PanelLayoutLocation panelLayoutLocation;

        /// <summary>
        /// Both protected constructors reach the one that creates this, so every instance has it.
        /// </summary>
        private readonly GestureRecognizerManager gestureRecognizerManager;

        protected abstract GaugeFrameStyle FrameStyle { get; }

        public abstract double CurrentValue { get; set; }

        /// <summary>
        /// The base keeps the pole in Pole; a view with its own filter overrides the setter to hand
        /// the pole on.
        /// </summary>
        public virtual double FilterPole { get => Pole; set => Pole = value; }

        protected double Pole { get; set; }

        /// <summary>
        /// An override should call this so the flag is set before it clears its own state.
        /// </summary>
        public virtual void Deflate()
        {
            IsGaugeDeflated = true;
        }

        /// <summary>
        /// True from Deflate until the view is inflated again.
        /// </summary>
        protected bool IsGaugeDeflated { get; private set; }

        /// <summary>
        /// Makes the view ready to draw again, after its configuration changed.
        /// </summary>
        public void Inflate(PlatformContext context, IDashboardPreferences dashboardPreferences, IMessageLogService messageLogService)
        {
            // Clearing the flag, asking for a fresh background and invalidating bring the view
            // back after Deflate.
            IsGaugeDeflated = false;
            RedrawBackground = true;
            InvalidateDrawable();
        }

        /// <summary>
        /// Set when the background is to be drawn afresh.
        /// </summary>
        protected bool RedrawBackground { get; set; } = true;

        protected static Microsoft.Maui.Graphics.Color ShadowColor => Microsoft.Maui.Graphics.Colors.Black.WithAlpha(0.5F);

        /// <summary>
        /// The colour of the gauge's text.
        /// </summary>
        public Microsoft.Maui.Graphics.Color TextColor => GaugeController.Configuration.FontConfiguration.TextColor;

        /// <summary>
        /// Set by ChangeToWarningState and cleared by ResetWarning; HasWarning alone does not touch
        /// it.
        /// </summary>
        private GaugeWarning shownWarning;

        /// <summary>
        /// The warning the gauge shows; null when it shows none.
        /// </summary>
        protected GaugeWarning ShownWarning => shownWarning;

        /// <summary>
        /// True when the gauge's value is in one of its warnings, the first of which it gives.
        /// </summary>
        protected bool HasWarning(out GaugeWarning warning)
        {
            // Warnings are tried in configuration order, so when several match CurrentValue the
            // first listed wins.
            warning = GaugeController.Configuration.Warnings.FirstOrDefault(candidate => candidate.IsWarning(CurrentValue));
            return warning is not null;
        }

        protected void ChangeToWarningState()
        {
            // Recomputes rather than relying on an earlier check, so shownWarning ends null if no
            // warning matches the current value.
            HasWarning(out shownWarning);
            InvalidateDrawable();
        }

        protected void ResetWarning()
        {
            shownWarning = null;
            InvalidateDrawable();
        }

        protected void UpdateWarningState()
        {
            // Both branches end by invalidating, so every call asks for a redraw.
            if (HasWarning(out _))
            {
                ChangeToWarningState();
            }
            else
            {
                ResetWarning();
            }
        }

        /// <summary>
        /// Draw checks this before the background and foreground; queued operations run either way.
        /// </summary>
        public abstract bool DoDrawingActivities();

        protected abstract void DrawForeground(ICanvas canvas, in DrawingRects drawingRects);

        protected abstract void DrawBackground(ICanvas canvas, in DrawingRects drawingRects);

        protected abstract void DrawBackdrop(ICanvas canvas, in DrawingRects drawingRects, Microsoft.Maui.Graphics.Color color);

        /// <summary>
        /// Each read of ParentWidth or ParentHeight pops one entry from its stack, so a value must
        /// be pushed before each read; Pop on an empty Stack throws InvalidOperationException.
        /// </summary>
        private readonly Stack<double> widths = new();

        private readonly Stack<double> heights = new();

        /// <summary>
        /// Canvas actions queued for the next Draw; the list itself is the lock taken by the
        /// queueing, clearing and drawing code.
        /// </summary>
        private readonly List<Action<ICanvas>> graphicsOperations = new();

        /// <summary>
        /// Only stores the services; it is reached through the protected constructor that wires up
        /// drawing and gestures.
        /// </summary>
        private GaugeView(IDashboardPreferences dashboardPreferences, IMessageLogService messageLogService)
        {
            this.dashboardPreferences = dashboardPreferences;
            this.messageLogService = messageLogService;
        }

        /// <summary>
        /// The view's rectangles for this draw.
        /// </summary>
        protected DrawingRects DrawingRects => DrawingRects.For((float)Width, (float)Height);

        /// <summary>
        /// Also rebuilt from the current size at each read; touch handling asks whether a point is
        /// inside it, and DrawResizeBox uses its edges and margins.
        /// </summary>
        private ResizeBox ResizeRect => new((float)Width, (float)Height);

        /// <summary>
        /// The binding to the loggable item whose value the gauge shows.
        /// </summary>
        public WeakReference<LoggableItem> RootBinding { get; set; }

        /// <summary>
        /// Set false, the gauge is deflated and hidden.
        /// </summary>
        public bool IsActive
        {
            set
            {
                // Only false acts; setting true leaves the view as it is.
                if (!value)
                {
                    SetNotActive();
                }
            }
        }

        public void SetValue(double value)
        {
            // Goes through the virtual CurrentValue setter, so a subclass's smoothing or buffering
            // runs before the redraw request.
            CurrentValue = value;
            InvalidateDrawable();
        }

        public virtual void ResetCurrentValue()
        {
            SetValue(0.0);
        }

        public void ResetAllCurrentValues()
        {
            // The value is reset before any min/max markers; in the base the marker step does
            // nothing.
            ResetCurrentValue();
            ClearMinMaxIndicator();
        }

        public virtual void ClearMinMaxIndicator()
        {
        }

        public void DisableEditMode()
        {
            SetEditMode(GaugeEditMode.None);
        }

        public void InvalidateLayout()
        {
            InvalidateMeasure();
            InvalidateDrawable();
        }

        /// <summary>
        /// The operation draws at the start of the next draw.
        /// </summary>
        protected void InsertGraphicsOperation(object tag, Action<ICanvas> operation)
        {
            // Queueing takes the same lock as Draw, so an operation is either run in the current
            // pass or left whole for the next one.
            lock (graphicsOperations)
            {
                graphicsOperations.Add(operation);
            }

            // Invalidating after the lock is released requests the Draw that will run the
            // operation.
            InvalidateDrawable();
        }

        /// <summary>
        /// Drops the operations not drawn yet.
        /// </summary>
        protected void RemoveGraphOperation(object tag)
        {
            lock (graphicsOperations)
            {
                // Every queued operation is dropped, whatever the tag.
                graphicsOperations.Clear();
            }
        }

        /// <summary>
        /// Set once in the constructor; TextColor and HasWarning reach the configuration through
        /// it.
        /// </summary>
        protected GaugeController GaugeController { get; }

        protected GaugeView(PlatformContext context, GaugeConfiguration configuration, IDashboardPreferences dashboardPreferences, IMessageLogService messageLogService)
            : this(context, dashboardPreferences, messageLogService)
        {
            GaugeController = new GaugeController(configuration);
        }

        protected void InvalidateDrawable() => Invalidate();

        protected void InvalidateSurface() => Invalidate();

        /// <summary>
        /// The relative difference of two values; 0 when both are 0.
        /// </summary>
        protected static double CALC_DEVIA(double value, double other)
        {
            // Example: 100 and 98 give 2 / 100 = 0.02, while -5 and 5 give 10 / 5 = 2, so values
            // of opposite sign always give at least 1.
            double scale = Math.Max(Math.Abs(value), Math.Abs(other));
            return scale == 0.0 ? 0.0 : Math.Abs(value - other) / scale;
        }

        public bool IsEditModeEnabled => GaugeEditMode == GaugeEditMode.EDIT_MODE_ENABLED;

        public GaugeEditMode GaugeEditMode
        {
            get => gaugeEditMode;

            private set
            {
                // Enabling edit mode shows the bounding box and makes the view input-transparent
                // here; RespondToEditModeChange, which SetEditMode runs next, then lets a visible
                // gauge take touches again.
                gaugeEditMode = value;
                DisplayBoundingBox = value == GaugeEditMode.EDIT_MODE_ENABLED;
                InputTransparent = value == GaugeEditMode.EDIT_MODE_ENABLED;
            }
        }

        public void SetEditMode(GaugeEditMode editMode)
        {
            // The order matters: the setter's settings first, then the visibility and travelling
            // rules, and only then EditModeChanged, so handlers see the final state.
            GaugeEditMode = editMode;
            RespondToEditModeChange();
            OnEditModeChanged(EventArgs.Empty);
        }

        public virtual DashboardGaugeSmoothing Smoothing
        {
            // Ignored in the base; a gauge that smooths overrides it.
            set { }
        }

        public bool DisplayBoundingBox
        {
            get => displayBoundingBox;

            set
            {
                displayBoundingBox = value;
                InvalidateDrawable();
            }
        }

        /// <summary>
        /// The ?? builds the handler once and reuses it afterwards.
        /// </summary>
        private TouchMotionHandler TouchMotionHandler => _touchMotionHandler
            ?? (_touchMotionHandler = new TouchMotionHandler(panelLayoutLocation, dashboardPreferences));

        /// <summary>
        /// In edit mode a drag moves the gauge, or resizes it when it starts in the resize box.
        /// </summary>
        bool IHandleTouchMotion.DoTouchMotion(TouchMotion touchMotion, float x, float y) =>
            IsEditModeEnabled && TouchMotionHandler.DoTouchMotion(touchMotion, x, y, ResizeRect.Contains(x, y));

        public void SetBackdrop(WelmeBex.Core.Graphics.Color color)
        {
            // The operation runs at the next Draw and reads DrawingRects then, so the backdrop
            // fits the size at that moment, not at queueing.
            InsertGraphicsOperation(null, canvas => DrawBackdrop(canvas, DrawingRects, color.AsMaui));
        }

        public virtual void SetNotActive()
        {
            messageLogService.Post(LogLevel.VERBOSE, "GaugeView", "SetNotActive");

            // Deflate is virtual, so subclasses clear their own data here too; the view then
            // ignores touches and stays visible only in edit mode.
            Deflate();
            InputTransparent = true;
            IsVisible = IsEditModeEnabled;
        }

        public virtual void NotifyLoggableItemChanged()
        {
            InvalidateDrawable();
        }

        private void RespondToEditModeChange()
        {
            if (IsEditModeEnabled)
            {
                // An invisible gauge keeps what the GaugeEditMode setter gave it:
                // input-transparent with the bounding box flag set.
                if (IsVisible)
                {
                    DisplayBoundingBox = true;
                    InputTransparent = false;
                }
            }
            else
            {
                DisplayBoundingBox = false;
                // Out of edit mode the view takes touches only while not travelling.
                InputTransparent = dashboardPreferences.IsTraveling;
            }
        }

        /// <summary>
        /// Hook for subclasses to adjust a suggested size; the base leaves it unchanged.
        /// </summary>
        public virtual void FinalizeLayoutSize(ref double suggestedWidth, ref double suggestedHeight) { }

        public event EventHandler EditModeChanged
        {
            add
            {
                editModeChanged += value;
            }

            remove
            {
                editModeChanged -= value;
            }
        }

        private void OnEditModeChanged(EventArgs e)
        {
            // Copying the delegate first means a handler removed on another thread cannot make the
            // call fail between the null check and the invoke.
            var handler = editModeChanged;
            handler?.Invoke(this, e);
        }

        public PanelLayoutLocation Location
        {
            get => panelLayoutLocation;
            // Setting this after the touch handler exists does not reach it; the handler keeps the
            // location it was built with.
            internal set => panelLayoutLocation = value;
        }

        protected GaugeView(PlatformContext context, IDashboardPreferences dashboardPreferences, IMessageLogService messageLogService)
            : this(dashboardPreferences, messageLogService)
        {
            gestureRecognizerManager = new GestureRecognizerManager(this, messageLogService);
            // The view is its own drawable, so GraphicsView calls Draw below on each repaint.
            Drawable = this;
            // Size changes reach subclasses through OnSizeChanged.
            SizeChanged += GaugeView_SizeChanged;
        }

        protected virtual bool RespondsToGestures => false;

        private double ParentWidth
        {
            get
            {
                var parent = Parent;
                // The parent's width less its horizontal padding for a ContentView or a Layout,
                // else NaN; InitOrThis combines it with the popped entry.
                return WelmeBex.Dashboards.Gauges.ExtensionMethods.InitOrThis(widths.Pop(),
                    parent is ContentView panel ? panel.Width - panel.Padding.HorizontalThickness :
                    parent is Layout view ? view.Width - view.Padding.HorizontalThickness :
                    double.NaN);
            }
        }

        private double ParentHeight
        {
            get
            {
                var parent = Parent;
                return WelmeBex.Dashboards.Gauges.ExtensionMethods.InitOrThis(heights.Pop(),
                    parent is ContentView panel ? panel.Height - panel.Padding.VerticalThickness :
                    parent is Layout view ? view.Height - view.Padding.VerticalThickness :
                    double.NaN);
            }
        }

        protected static IFont DefaultFont => Microsoft.Maui.Graphics.Font.Default;

        public void SetOnLongClickListener(IOnLongClickListener listener)
        {
            gestureRecognizerManager.SetOnLongClickListener(listener);
        }

        protected void DrawText(ICanvas canvas, string text, RectF bounds, HorizontalAlignment horizontalAlignment = HorizontalAlignment.Center,
            VerticalAlignment verticalAlignment = VerticalAlignment.Center)
        {
            // Blank or null text is skipped; the string is placed at the centre of the bounds,
            // with their size as its box.
            if (!String.IsNullOrWhiteSpace(text))
            {
                canvas.DrawString(text, (bounds.Right + bounds.Left) * 0.5F, (bounds.Top + bounds.Bottom) * 0.5F, bounds.Width, bounds.Height, horizontalAlignment, verticalAlignment);
            }
        }

        public virtual void Draw(ICanvas canvas, RectF dirtyRect)
        {
            // Queued operations run first, under the lock, even when DoDrawingActivities is false;
            // clearing straight after means each runs only once.
            lock (graphicsOperations)
            {
                graphicsOperations.ForEach(operation => operation(canvas));
                graphicsOperations.Clear();
            }

            if (DoDrawingActivities())
            {
                // One copy of the rectangles serves the whole pass.
                DrawingRects drawingRects = DrawingRects;
                DrawBackground(canvas, in drawingRects);
                DrawForeground(canvas, in drawingRects);
                if (DisplayBoundingBox)
                {
                    // DrawBoundingBox itself checks edit mode, so outside edit mode no box is
                    // drawn even with DisplayBoundingBox set.
                    DrawBoundingBox(canvas, in drawingRects);
                    if (IsEditModeEnabled)
                    {
                        DrawResizeBox(canvas, in drawingRects);
                    }
                }
            }
        }

        private void GaugeView_SizeChanged(object sender, EventArgs e)
        {
            OnSizeChanged();
        }

        protected virtual void OnSizeChanged()
        {
        }

        protected void DrawGlassEffect(ICanvas canvas, in DrawingRects drawingRects, Microsoft.Maui.Graphics.Color solidGlassColor)
        {
            // Nothing is drawn while the glass percentage is 0 or less.
            if (dashboardPreferences.GaugeGlassEffectPercentage > 0)
            {
                var glassColor = solidGlassColor.WithAlpha(dashboardPreferences.GaugeGlassEffectPercentage / 255);
                var outerGlossGradientPaint = new LinearGradientPaint { StartColor = glassColor, EndColor = glassColor, StartPoint = new Microsoft.Maui.Graphics.Point(0.0, 0.0), EndPoint = new Microsoft.Maui.Graphics.Point(1.0, 1.0) };
                SwapGradientColors(outerGlossGradientPaint);

                DrawingRects rimOutsideDrawingRects = new(drawingRects.Width + 3, drawingRects.Height + 3);

                var gaugeRim = new WelmeBex.Core.Graphics.Path();
                gaugeRim.MoveTo(rimOutsideDrawingRects.RimRect.Left, rimOutsideDrawingRects.RimRect.Top + rimOutsideDrawingRects.RimRect.Height * 0.25F);

                const float xLow = 0.2814F;
                float xCont = rimOutsideDrawingRects.RimRect.Left;
                float yCont = rimOutsideDrawingRects.RimRect.Top + rimOutsideDrawingRects.RimRect.Height * 0.25F;
                float xEnd = rimOutsideDrawingRects.RimRect.Left + rimOutsideDrawingRects.RimRect.Width * xLow;
                float yEnd = rimOutsideDrawingRects.RimRect.Top;

                gaugeRim.QuadTo(xCont, yCont, xEnd, yEnd);
                gaugeRim.LineTo(rimOutsideDrawingRects.RimRect.Left + rimOutsideDrawingRects.RimRect.Width * 0.75F, rimOutsideDrawingRects.RimRect.Top);
                gaugeRim.LineTo(rimOutsideDrawingRects.RimRect.Left + rimOutsideDrawingRects.RimRect.Width * 0.75F, rimOutsideDrawingRects.RimRect.Top + rimOutsideDrawingRects.RimRect.Height * xLow);
                gaugeRim.LineTo(rimOutsideDrawingRects.RimRect.Left + rimOutsideDrawingRects.RimRect.Width, rimOutsideDrawingRects.RimRect.Top + rimOutsideDrawingRects.RimRect.Height * 0.25F);
                gaugeRim.LineTo(rimOutsideDrawingRects.RimRect.Left + rimOutsideDrawingRects.RimRect.Width, rimOutsideDrawingRects.RimRect.Top + rimOutsideDrawingRects.RimRect.Height * (1 - (1 - xLow)));
                gaugeRim.LineTo(rimOutsideDrawingRects.RimRect.Left + rimOutsideDrawingRects.RimRect.Width * 0.75F, rimOutsideDrawingRects.RimRect.Top + rimOutsideDrawingRects.RimRect.Height * 0.75F);
                gaugeRim.LineTo(rimOutsideDrawingRects.RimRect.Left + rimOutsideDrawingRects.RimRect.Width * 0.75F, rimOutsideDrawingRects.RimRect.Top + rimOutsideDrawingRects.RimRect.Height);

                xEnd = rimOutsideDrawingRects.RimRect.Left + rimOutsideDrawingRects.RimRect.Width * (1 - (1 - xLow));
                yEnd = rimOutsideDrawingRects.RimRect.Top + rimOutsideDrawingRects.RimRect.Height;
                yCont = rimOutsideDrawingRects.RimRect.Top + rimOutsideDrawingRects.RimRect.Height * 0.75F;

                gaugeRim.QuadTo(xCont, yCont, xEnd, yEnd);


                gaugeRim.LineTo(rimOutsideDrawingRects.RimRect.Left + rimOutsideDrawingRects.RimRect.Width * xLow, rimOutsideDrawingRects.RimRect.Top + rimOutsideDrawingRects.RimRect.Height);
                gaugeRim.LineTo(rimOutsideDrawingRects.RimRect.Left, rimOutsideDrawingRects.RimRect.Top + rimOutsideDrawingRects.RimRect.Height);

                // Only the gradient's end colour is used, as a solid fill of the outer highlight
                // path.
                canvas.FillColor = outerGlossGradientPaint.EndColor;
                canvas.FillPath(gaugeRim.AsMaui, WindingMode.NonZero);
                gaugeRim.Reset();

                // The clip is a circle of 0.4 times the inside-rim width round its centre; it
                // stays until ResetState below.
                canvas.ClipCircle(drawingRects.RimInsideRect.Center, drawingRects.RimInsideRect.Width * 0.4F);

                var innerRimGlassColor = glassColor.WithAlpha(0.1F);
                var innerGlossGradientPaint = new LinearGradientPaint { StartColor = innerRimGlassColor, EndColor = glassColor, StartPoint = new Microsoft.Maui.Graphics.Point(0.0, 0.0), EndPoint = new Microsoft.Maui.Graphics.Point(1.0, 1.0) };
                SwapGradientColors(innerGlossGradientPaint);

                var maxDimension = dashboardPreferences.GaugeGlassEffectRimMaxDimensionPercentage;
                var xInset = ((10 - maxDimension) + ((maxDimension / 255) * dashboardPreferences.GaugeGlassEffectPercentage)) * 0.1F;

                const float yInset = 0.1F;
                float startX;
                float startY;

                // A wide view takes its horizontal inset from the preferences and a small vertical
                // one; a tall or square view does the reverse, with the preference inset divided
                // by 1.2.
                if (drawingRects.Width > drawingRects.Height)
                {
                    startX = drawingRects.Width * xInset;
                    startY = drawingRects.HalfHeight * yInset;
                }
                else
                {
                    startX = drawingRects.Width * 0.1F;
                    startY = drawingRects.Height * (float)(xInset / 1.2);
                }

                var centerX = drawingRects.Width - startX;
                var centerY = drawingRects.Height - startY;

                // The inner highlight starts at the top middle and runs round the four corners
                // back to it.
                gaugeRim.StartPoint = new PointF(drawingRects.HalfWidth, startY);

                const float pointFactor = 0.423662F;
                gaugeRim.AddCurveWithPts(centerX, startY, centerX + pointFactor, centerY - pointFactor, centerX, centerY, 0.834086F);
                gaugeRim.AddCurveWithPts(centerX, centerY, startX + pointFactor, centerY - pointFactor, startX, centerY, 0.834086F);
                gaugeRim.AddCurveWithPts(startX, centerY, startX + pointFactor, startY + pointFactor, startX, startY, 0.834086F);
                gaugeRim.AddCurveWithPts(startX, startY, startX + pointFactor, startY + pointFactor, drawingRects.HalfWidth, startY, 0.834086F);

                // This fill still uses the outer highlight colour; the inner colour is set only
                // after it.
                canvas.FillRoundedRectangle(drawingRects.RimInsideRect, (float)(drawingRects.Width * 0.5));
                canvas.FillColor = innerGlossGradientPaint.StartColor;
                canvas.FillPath(gaugeRim.AsMaui, WindingMode.NonZero);
                // ResetState drops the circle clip and the colours set here, so later drawing is
                // neither clipped nor tinted by them.
                canvas.ResetState();
            }
        }

        protected static void SwapGradientColors(LinearGradientPaint gradientPaint)
        {
            // Swapping start and end makes the gradient run the other way.
            var startColor = gradientPaint.StartColor;
            gradientPaint.StartColor = gradientPaint.EndColor;
            gradientPaint.EndColor = startColor;
        }

        internal void DrawTextCentered(ICanvas canvas, string text, PointF point, in DrawingRects drawingRects, float fontSize)
        {
            // The translation is undone by the opposite Translate rather than by a saved state, so
            // the font size set here stays on the canvas afterwards.
            canvas.Translate(point.X, point.Y);
            canvas.FontSize = fontSize;
            canvas.DrawString(text, 0.0F, drawingRects.HalfHeight, drawingRects.Width, drawingRects.Height, HorizontalAlignment.Center, VerticalAlignment.Center);
            canvas.Translate(-point.X, -point.Y);
        }

        /// <summary>
        /// The stroke size is saved through SaveState and restored by RestoreState.
        /// </summary>
        private void DrawResizeBox(ICanvas canvas, in DrawingRects drawingRects)
        {
            // Draws two 2-pixel lines forming the bottom-right corner mark, inset by the resize
            // box's margins.
            canvas.SaveState();
            canvas.DisableAntialiasing = true;
            canvas.StrokeSize = 2;
            var bottomRight = new PointF(drawingRects.Width - ResizeRect.HorizontalMargin, drawingRects.Height - ResizeRect.VerticalMargin);
            canvas.DrawLine(ResizeRect.Left, bottomRight.Y, bottomRight.X, bottomRight.Y);
            canvas.DrawLine(bottomRight.X, bottomRight.Y, bottomRight.X, ResizeRect.Top);
            canvas.RestoreState();
        }

        private void DrawBoundingBox(ICanvas canvas, in DrawingRects drawingRects)
        {
            if (IsEditModeEnabled)
            {
                canvas.SaveState();
                canvas.DisableAntialiasing = true;
                canvas.StrokeSize = 2;
                canvas.StrokeColor = CoreColors.Red.AsMaui;
                // Insetting the rectangle 2 pixels keeps the whole 2-pixel stroke inside the view.
                canvas.DrawRectangle(2.0F, 2.0F, drawingRects.Width - 4.0F, drawingRects.Height - 4.0F);
                canvas.StrokeColor = Microsoft.Maui.Graphics.Colors.Black;
                canvas.RestoreState();
            }
        }
    }
}
