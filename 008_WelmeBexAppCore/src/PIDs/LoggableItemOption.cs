/*
 * Wraps one LoggableItem for display and selection. The detail text is formatted once, when the
 * option is built. Changing IsSelected raises PropertyChanged, which the owning
 * LoggableItemCategory handles, and then calls an optional internal callback.
 */
using System.Runtime.CompilerServices;
using CommunityToolkit.Mvvm.Input;
using WelmeBex.Mvvm.Core.ViewModels;
using WelmeBex.Utilities;

namespace WelmeBex.AppCore.PIDs
{
    public partial class LoggableItemOption : ObservableViewModel
    {
        private readonly string details;
        private readonly LoggableItem item;

        private bool isSelected;

        private Action<LoggableItemOption>? notifyIsSelected;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public LoggableItemOption(LoggableItem item, string unitName)
        {
            this.item = item;

            // For the "Custom" unit the value shows the PID's decimal places; any other unit uses
            // "0.#######", showing up to seven decimals and dropping trailing zeros.
            this.details = $"⌀ {item.Value.ToString(unitName == "Custom" ? $"F{item.PID.NumberOfDecimalPlaces}" : "0.#######")} {unitName}";
        }

        public string Name
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => this.item.Title;
        }

        public string Details
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => this.details;
        }

        public bool HasDetails
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => !string.IsNullOrEmpty(this.details);
        }

        public LoggableItem Item
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => this.item;
        }

        public bool IsSelected
        {
            get => this.isSelected;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Because of this guard, setting the current value again raises no notifications,
                // so containers hear only real changes.
                if (this.isSelected != value)
                {
                    this.isSelected = value;
                    this.OnPropertyChanged(nameof(this.IsSelected));
                    // Runs after PropertyChanged, so listeners of the event see the new state
                    // first.
                    this.notifyIsSelected?.Invoke(this);
                }
            }
        }

        /// <summary>
        /// The RelayCommand attribute generates SelectCommand. The command only ever selects and
        /// never clears the selection.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [RelayCommand]
        void Select()
        {
            this.IsSelected = true;
        }

        /// <summary>
        /// Write-only and internal, so only code in this assembly can attach the callback.
        /// </summary>
        internal Action<LoggableItemOption>? NotifyIsSelected
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => this.notifyIsSelected = value;
        }
    }
}
