/*
 * Publishes two async events, GotoNextPage and CancelOccurred, and exposes Next and Cancel
 * commands that await whichever handlers are subscribed; with no subscribers either command does
 * nothing. Subclasses gate Next through CanGoNext and get the main-thread and error services for
 * their own use.
 */
using System;
using System.Threading.Tasks;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using WelmeBex.AppCore.Services;
using WelmeBex.Core;
using WelmeBex.Mvvm.Core.ViewModels;
using WelmeBex.Utilities;

namespace WelmeBex.Mvvm.ViewModels
{
    public abstract partial class NextSequencerViewModel : ObservableViewModel
    {
        protected readonly IMainThreadService mainThreadService;
        protected readonly IErrorService errorService;

        private bool canCancel;

        /// <summary>
        /// The events use custom accessors over these private fields so the commands below can test
        /// and invoke the delegates directly.
        /// </summary>
        private AsyncEventHandler? nextPage;

        private AsyncEventHandler? cancelled;

        public event AsyncEventHandler? GotoNextPage
        {
            add
            {
                nextPage += value;
            }

            remove
            {
                nextPage -= value;
            }
        }

        public event AsyncEventHandler? CancelOccurred
        {
            add
            {
                cancelled += value;
            }

            remove
            {
                cancelled -= value;
            }
        }

        /// <summary>
        /// Bindable flag only; CancelCommand has no CanExecute and runs whatever this holds.
        /// </summary>
        public bool CanCancel
        {
            get => canCancel;
            set => SetProperty(ref canCancel, value);
        }

        /// <summary>
        /// NextCommand's CanExecute reads this; a subclass whose value changes has to call
        /// NextCommand.NotifyCanExecuteChanged for the button to follow.
        /// </summary>
        protected virtual bool CanGoNext => true;

        protected NextSequencerViewModel(IMainThreadService mainThreadService, IErrorService errorService) : base()
        {
            this.mainThreadService = mainThreadService;
            this.errorService = errorService;
        }

        [RelayCommand(CanExecute = nameof(CanGoNext))]
        private async Task NextAsync()
        {
            // The sequencer's page moves on; with several handlers, awaiting the multicast delegate
            // awaits only the last handler's task.
            if (nextPage is not null)
            {
                await nextPage(this, EventArgs.Empty);
            }
        }

        [RelayCommand]
        private async Task CancelAsync()
        {
            // Null means nothing is subscribed.
            if (cancelled is not null)
            {
                await cancelled(this, EventArgs.Empty);
            }
        }
    }
}
