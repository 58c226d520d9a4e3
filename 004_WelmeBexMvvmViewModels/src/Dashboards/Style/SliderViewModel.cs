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

        readonly string scaledValueText;
        double value;

        EventHandler? valueChanged;

        /// <summary>
        /// The initial value is stored as given, without rounding.
        /// </summary>
        internal SliderViewModel(string name, double initialValue, double minimum, double maximum, int numberOfDecimals)
        {
            Name = name;
            value = initialValue;

            this.minimum = minimum;
            this.maximum = maximum;
            this.numberOfDecimals = numberOfDecimals;

            scaledValueText = GetScaledValueText(numberOfDecimals, value);
        }

        public string Name { get; }

        public double ScaledValue
        {
            set
            {
                value = Math.Round(value, numberOfDecimals);
                Value = value;
            }
        }

        public double Value
        {
            set
            {
                // If the value is unchanged, the setter returns early and neither PropertyChanged
                // nor ValueChanged fires.
                if (this.value.Equals(value))
                {
                    return;
                }

                this.value = value;
                OnPropertyChanged();
                // Raised after PropertyChanged, so handlers see the value that was just stored.
                valueChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Narrowed to float to match the style properties.
        /// </summary>
        internal float ValueFloat => (float)value;

        /// <summary>
        /// Internal, so only this assembly can subscribe.
        /// </summary>
        internal event EventHandler? ValueChanged
        {
            add => valueChanged += value;
            remove => valueChanged -= value;
        }
    }
}
