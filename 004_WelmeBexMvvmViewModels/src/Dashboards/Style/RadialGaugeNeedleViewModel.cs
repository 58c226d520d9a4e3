/*
 * Edits a radial gauge needle style in place. The constructor copies the style's visibility and
 * rotate flags into fields and builds five slider and five color-selector view models, each seeded
 * from the style's current values. Each child raises ValueChanged or ColorChanged, and a matching
 * handler writes the new value straight back onto the needle style. The two bool properties write
 * through the same way and also raise StyleChanged through the base class. TearDown detaches every
 * child handler, so later child edits no longer reach the style.
 */
using WelmeBex.AppCore.Services;
using WelmeBex.Dashboards.Gauges;
using WelmeBex.Mvvm.ViewModels.Color;
using System;

namespace WelmeBex.Mvvm.ViewModels.Dashboards.Style
{
    public class RadialGaugeNeedleViewModel : StyleViewModel
    {
        /// <summary>
        /// The style object being edited; every setter and handler below writes to it directly.
        /// </summary>
        readonly GaugeRadialNeedleStyle needleStyle;

        /// <summary>
        /// Cached copies of the style's flags, which the getters read back.
        /// </summary>
        bool pointerVisible;
        bool rotate;

        readonly SliderViewModel pointerWidth;
        readonly SliderViewModel pointerLength;
        readonly SliderViewModel pointerBorderWidth;
        readonly ColorSelectorViewModel pointerColor;
        readonly ColorSelectorViewModel pointerColor2;
        readonly ColorSelectorViewModel pointerBorderColor;

        readonly SliderViewModel knobRadius;
        readonly SliderViewModel knobBorderWidth;
        readonly ColorSelectorViewModel knobColor;
        readonly ColorSelectorViewModel knobBorderColor;

        public RadialGaugeNeedleViewModel(GaugeRadialNeedleStyle needleStyle, IDialogService dialogService, bool hidePointerColor2 = true)
        {
            this.needleStyle = needleStyle;

            pointerVisible = needleStyle.Visible;
            rotate = needleStyle.Rotate;
            // The second pointer color selector is always built and wired; this flag only tells
            // the view whether to show it, and the default argument hides it.
            HasPointerColor2 = !hidePointerColor2;

            // The arguments are name, initial value, minimum, maximum and decimal count; the int
            // literal picks the decimal-count constructor. With 0 decimals a width of 42.0 shows
            // as "42".
            pointerWidth = new SliderViewModel("Pointer Width", needleStyle.Width, 0, 100, 0);
            pointerWidth.ValueChanged += PointerWidth_ValueChanged;

            pointerLength = new SliderViewModel("Pointer Length", needleStyle.Length, 0, 100, 0);
            pointerLength.ValueChanged += PointerLength_ValueChanged;

            // Border widths keep 1 decimal, so 2.5 shows as "2.5".
            pointerBorderWidth = new SliderViewModel("Border Width", needleStyle.BorderWidth, 0, 10, 1);
            pointerBorderWidth.ValueChanged += PointerBorderWidth_ValueChanged;

            pointerColor = new ColorSelectorViewModel(dialogService, "Pointer Color", needleStyle.Color);
            pointerColor.ColorChanged += PointerColor_ColorChanged;

            // The style's MirrorColor seeds the second pointer color.
            pointerColor2 = new ColorSelectorViewModel(dialogService, "Pointer Color 2", needleStyle.MirrorColor);
            pointerColor2.ColorChanged += PointerColor2_ColorChanged;

            pointerBorderColor = new ColorSelectorViewModel(dialogService, "Border Color", needleStyle.BorderColor);
            pointerBorderColor.ColorChanged += PointerBorderColor_ColorChanged;

            knobRadius = new SliderViewModel("Knob Radius", needleStyle.KnobRadius, 0, 25, 0);
            knobRadius.ValueChanged += KnobRadius_ValueChanged;

            knobBorderWidth = new SliderViewModel("Border Width", needleStyle.KnobBorderWidth, 0, 10, 1);
            knobBorderWidth.ValueChanged += KnobBorderWidth_ValueChanged;

            knobColor = new ColorSelectorViewModel(dialogService, "Knob Color", needleStyle.KnobColor);
            knobColor.ColorChanged += KnobColor_ColorChanged;

            knobBorderColor = new ColorSelectorViewModel(dialogService, "Border Color", needleStyle.KnobBorderColor);
            knobBorderColor.ColorChanged += KnobBorderColor_ColorChanged;
        }

        public bool PointerVisible
        {
            get => pointerVisible;
            // There is no equality check, so setting the same value still raises PropertyChanged
            // and StyleChanged.
            set
            {
                pointerVisible = value;
                needleStyle.Visible = value;
                OnPropertyChanged();
                // Only the two bool setters call this; the slider and color handlers update the
                // style without raising StyleChanged.
                OnStyleChanged();
            }
        }

        public bool Rotate
        {
            get => rotate;
            set
            {
                rotate = value;
                needleStyle.Rotate = value;
                OnPropertyChanged();
                OnStyleChanged();
            }
        }

        /// <summary>
        /// Read from the style on each access; it raises no change notice of its own.
        /// </summary>
        public bool IsRotateVisible => needleStyle.CanChangeRotate;

        public SliderViewModel PointerWidth => pointerWidth;
        public SliderViewModel PointerLength => pointerLength;
        public SliderViewModel PointerBorderWidth => pointerBorderWidth;
        public ColorSelectorViewModel PointerColor => pointerColor;
        public ColorSelectorViewModel PointerColor2 => pointerColor2;
        /// <summary>
        /// Fixed at construction from the inverse of hidePointerColor2.
        /// </summary>
        public bool HasPointerColor2 { get; }
        public ColorSelectorViewModel PointerBorderColor => pointerBorderColor;

        public SliderViewModel KnobRadius => knobRadius;
        public SliderViewModel KnobBorderWidth => knobBorderWidth;
        public ColorSelectorViewModel KnobColor => knobColor;
        public ColorSelectorViewModel KnobBorderColor => knobBorderColor;

        /// <summary>
        /// Removes all ten handlers added in the constructor; it does not clear the children's own
        /// subscribers or this object's StyleChanged subscribers.
        /// </summary>
        internal override void TearDown()
        {
            pointerWidth.ValueChanged -= PointerWidth_ValueChanged;
            pointerLength.ValueChanged -= PointerLength_ValueChanged;
            pointerBorderWidth.ValueChanged -= PointerBorderWidth_ValueChanged;
            pointerColor.ColorChanged -= PointerColor_ColorChanged;
            pointerColor2.ColorChanged -= PointerColor2_ColorChanged;
            pointerBorderColor.ColorChanged -= PointerBorderColor_ColorChanged;

            knobRadius.ValueChanged -= KnobRadius_ValueChanged;
            knobBorderWidth.ValueChanged -= KnobBorderWidth_ValueChanged;
            knobColor.ColorChanged -= KnobColor_ColorChanged;
            knobBorderColor.ColorChanged -= KnobBorderColor_ColorChanged;
        }

        /// <summary>
        /// ValueFloat narrows the slider's double to the float the style takes.
        /// </summary>
        void PointerWidth_ValueChanged(object sender, EventArgs e)
        {
            needleStyle.Width = pointerWidth.ValueFloat;
        }

        void PointerLength_ValueChanged(object sender, EventArgs e)
        {
            needleStyle.Length = pointerLength.ValueFloat;
        }

        void PointerBorderWidth_ValueChanged(object sender, EventArgs e)
        {
            needleStyle.BorderWidth = pointerBorderWidth.ValueFloat;
        }

        void PointerColor_ColorChanged(object sender, EventArgs e)
        {
            // Copies the selector's current color onto the style each time it raises ColorChanged.
            needleStyle.Color = pointerColor.Color;
        }

        void PointerColor2_ColorChanged(object sender, EventArgs e)
        {
            needleStyle.MirrorColor = pointerColor2.Color;
        }

        void PointerBorderColor_ColorChanged(object sender, EventArgs e)
        {
            needleStyle.BorderColor = pointerBorderColor.Color;
        }

        void KnobRadius_ValueChanged(object sender, EventArgs e)
        {
            // The knob radius slider is bounded 0 to 25 with whole-number display.
            needleStyle.KnobRadius = knobRadius.ValueFloat;
        }

        void KnobBorderWidth_ValueChanged(object sender, EventArgs e)
        {
            needleStyle.KnobBorderWidth = knobBorderWidth.ValueFloat;
        }

        void KnobColor_ColorChanged(object sender, EventArgs e)
        {
            needleStyle.KnobColor = knobColor.Color;
        }

        void KnobBorderColor_ColorChanged(object sender, EventArgs e)
        {
            needleStyle.KnobBorderColor = knobBorderColor.Color;
        }
    }
}
