/*
 * Lets the user pick trip event types for a filter set that the caller owns. Options are built
 * from all types and start selected when the set already holds them. OK writes the selection back
 * into that same set, and Cancel leaves it untouched. Both paths then await the CloseRequested
 * handlers.
 */
using CommunityToolkit.Mvvm.Input;
using WelmeBex.AppCore.Interfaces;
using WelmeBex.Core;
using WelmeBex.Resources;
using WelmeBex.Utilities.TripManagement;

namespace WelmeBex.Mvvm.ViewModels.Trips
{
    public partial class TripEventSelectionViewModel : ICloseableAsync
    {
        private readonly HashSet<TripEventType> eventTypesFilter;
        private readonly List<TripEventTypeOption> selectableEventTypes;
        private AsyncEventHandler closeRequested;

        public TripEventSelectionViewModel(TripEventType[] allEventTypes, HashSet<TripEventType> eventTypesFilter)
        {
            this.eventTypesFilter = eventTypesFilter;
            // Options are sorted by display name; each option starts selected when the
            // filter already holds it.
            selectableEventTypes = new List<TripEventTypeOption>(allEventTypes.Select(e => new TripEventTypeOption(e) { IsSelected = eventTypesFilter.Contains(e) }).OrderBy(vm => vm.Name));
        }

        public List<TripEventTypeOption> EventTypes => selectableEventTypes;

        public Task CloseAsync() => OnCloseRequested();

        /// <summary>
        /// With no subscriber this completes at once; with several, only the task of the last
        /// subscriber is awaited.
        /// </summary>
        private Task OnCloseRequested() => closeRequested?.Invoke(this, EventArgs.Empty) ?? Task.CompletedTask;

        private void ApplyChanges()
        {
            // Clearing and then unioning replaces the contents in place, so the caller's reference
            // to the set sees the result.
            eventTypesFilter.Clear();
            eventTypesFilter.UnionWith(selectableEventTypes.Where(e => e.IsSelected).Select(e => e.EventType));
        }

        [RelayCommand]
        private async Task CancelAsync()
        {
            await OnCloseRequested();
            
        }

        [RelayCommand]
        private async Task OKAsync()
        {
            ApplyChanges();
            await OnCloseRequested();
        }

        public event AsyncEventHandler CloseRequested
        {
            add { closeRequested += value; }
            remove { closeRequested -= value; }
        }
    }
}
