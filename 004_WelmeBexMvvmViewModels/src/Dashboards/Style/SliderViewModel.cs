/*
 * Holds a numeric slider value with bounds, and its text form with a fixed number of decimals.
 * Every constructor leads to the primary one: one derives the decimal count from a step, and
 * another also subscribes a change handler at once. Setting Value refreshes the text, raises
 * notices for Value, ScaledValue and ScaledValueText, and then fires the change event that owners
 * use to copy the value elsewhere.
 */
using WelmeBex.Mvvm.Core.ViewModels;
using System;

#nullable enable annotations

namespace WelmeBex.Mvvm.ViewModels.Dashboards.Style
{
    public partial class SliderViewModel : ObservableViewModel
    {
        readonly double minimum;
        readonly double maximum;
        readonly int numberOfDecimals;

        string scaledValueText;
        double value;

        EventHandler? valueChanged;

        internal SliderViewModel(string name, double initialValue, double minimum, double maximum, int numberOfDecimals)
        {
            Name = name;
            value = initialValue;

            this.minimum = minimum;
            this.maximum = maximum;
            this.numberOfDecimals = numberOfDecimals;

            // The text is built here because the initial value bypasses the Value setter, so
            // construction fires no notice or event.
            scaledValueText = GetScaledValueText(numberOfDecimals, value);
        }

        /// <summary>
        /// The forms the style editors give: a default value and a step, whose decimals the value
        /// keeps; bounds and a step alone; a handler of changes.
        /// </summary>
        internal SliderViewModel(string name, double initialValue, double defaultValue, double minimum, double maximum, double step)
            : this(name, initialValue, minimum, maximum, step)
        {
        }

        /// <summary>
        /// Decimals come from the step: 0.01 gives ceiling(2) = 2, 0.5 gives ceiling(0.30) = 1, and
        /// 5 gives ceiling(-0.70) = 0, which Math.Max keeps at no fewer than 0.
        /// </summary>
        internal SliderViewModel(string name, double initialValue, double minimum, double maximum, double step = 0.01)
            : this(name, initialValue, minimum, maximum, Math.Max(0, (int)Math.Ceiling(-Math.Log10(step))))
        {
        }

        /// <summary>
        /// The name is empty, and the handler is attached before any change, so it first fires on
        /// the first real change to Value.
        /// </summary>
        internal SliderViewModel(double minimum, double maximum, double initialValue, int numberOfDecimals, EventHandler valueChanged, object? dialogService)
            : this(string.Empty, initialValue, minimum, maximum, numberOfDecimals)
        {
            this.valueChanged += valueChanged;
        }

        public string Name { get; }

        public double Minimum => minimum;

        public double Maximum => maximum;

        public string ScaledValueText => scaledValueText;

        /// <summary>
        /// The "F" format with N decimals turns 3.14159 into "3.14" for N = 2, using the current
        /// culture's decimal separator.
        /// </summary>
        private static string GetScaledValueText(int numberOfDecimals, double value) => value.ToString("F" + numberOfDecimals);

        /// <summary>
        /// Drops the handlers of changes, so a discarded editor stops writing to its style.
        /// </summary>
        internal void TearDown() => valueChanged = null;

        public double ScaledValue
        {
            get => value;
            set
            {
                // Inside this setter, value is the incoming value and not the field, so the new
                // value is rounded first: with 1 decimal, 2.46 becomes 2.5 before it reaches
                // Value.
                value = Math.Round(value, numberOfDecimals);
                Value = value;
            }
        }

        public double Value
        {
            get => value;
            set
            {
                // An exact Equals check means that setting the same double again raises no notices
                // and fires no event.
                if (this.value.Equals(value))
                {
                    return;
                }

                this.value = value;
                scaledValueText = GetScaledValueText(numberOfDecimals, value);
                OnPropertyChanged();
                OnPropertyChanged(nameof(ScaledValue));
                OnPropertyChanged(nameof(ScaledValueText));
                // The event fires last, so handlers that read ValueFloat or ScaledValueText see
                // the new value.
                valueChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Casting to float keeps only about seven significant digits.
        /// </summary>
        internal float ValueFloat => (float)value;

        /// <summary>
        /// Custom accessors over the private delegate field let TearDown drop all subscribers at
        /// once by setting it to null.
        /// </summary>
        internal event EventHandler? ValueChanged
        {
            add => valueChanged += value;
            remove => valueChanged -= value;
        }
    }
}
