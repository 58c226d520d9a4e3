/*
 * Wraps one trip event type as a selectable option that shows the type's description. Toggle flips
 * the selection, and the setter raises a change only when the value actually differs.
 */
using CommunityToolkit.Mvvm.Input;
using WelmeBex.Mvvm.Core.ViewModels;
using WelmeBex.Utilities;
using WelmeBex.Utilities.TripManagement;

namespace WelmeBex.Mvvm.ViewModels.Trips
{
    public partial class TripEventTypeOption : ObservableViewModel
    {
        private bool isSelected;
        private readonly TripEventType eventType;

        public TripEventTypeOption(TripEventType eventType)
        {
            this.eventType = eventType;
        }

        /// <summary>
        /// Read again from the event type's description on every access.
        /// </summary>
        public string Name => eventType.GetDescription();

        public bool IsSelected
        {
            get => isSelected;
            set
            {
                if (value != isSelected)
                {
                    isSelected = value;
                    RaisePropertyChanged(nameof(IsSelected));
                }
            }
        }

        [RelayCommand]
        private void Toggle()
        {
            IsSelected = !IsSelected;
        }

        public TripEventType EventType => eventType;
    }
}
