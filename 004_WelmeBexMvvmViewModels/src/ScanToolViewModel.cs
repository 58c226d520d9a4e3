/*
 * Base view model for pages that fill their items from the scan tool: subclasses supply
 * RefreshCore, and this class decides when it runs and keeps busy and connection state around it.
 * A refresh starts from RefreshCommand, from PullRefreshCommand, from a connection change while
 * the page is shown, or from the page appearing. A counted busy flag and the connection flag
 * together gate both commands through CanRefresh. autoRefreshConnectionId holds either the last
 * adopted connection id or a negative marker: -1 after a disconnect, -2 for a refresh held until
 * the page appears, and -4 then -6 for the states that follow that refresh.
 */
using System;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Threading.Tasks;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using WelmeBex.AppCore.Extensions;
using WelmeBex.AppCore.Interfaces;
using WelmeBex.AppCore.Primitives;
using WelmeBex.AppCore.Services;
using WelmeBex.Mvvm.Core.ViewModels;
using WelmeBex.OBD2;
using WelmeBex.Utilities;
using static WelmeBex.Resources.AppResources;

namespace WelmeBex.Mvvm.ViewModels
{
    public abstract partial class ScanToolViewModel<TItem> : ItemsViewModel<TItem>, IEmptyProgressView, ILifecycleResponder
    {
        protected readonly ScanTool scanTool;
        protected readonly IDialogService dialogService;
        protected readonly IErrorService errorService;
        protected readonly IMainThreadService mainThreadService;

        /// <summary>
        /// Starts at 0, which counts as no adopted id: it is not negative, so the connection
        /// handler adopts any larger id, and not positive, so it does not block other ids.
        /// </summary>
        private int autoRefreshConnectionId;
        private bool isRefreshing;
        private bool isConnected;
        /// <summary>
        /// Nesting depth of busy sections; IsBusy is true while it is above zero.
        /// </summary>
        private int isBusyCount;
        private string? progressText = PleaseWaitEllipsis;
        private bool isPageVisible;
        private object? selectedItem;

        /// <summary>
        /// Both refresh paths read this when the engine is reported off and set it to true after
        /// letting one such refresh through.
        /// </summary>
        protected abstract bool DisplayWarningIfEngineRunning { get; set; }

        public bool IsRefreshing
        {
            get => isRefreshing;
            set => SetProperty(ref isRefreshing, value);
        }

        public bool IsConnected
        {
            get => isConnected;
            private set
            {
                // SetProperty returns true only on a real change, so the log, the command
                // notifications and the reset run only then.
                if (SetProperty(ref isConnected, value))
                {
                    scanTool.Logger.AddLog(string.Format(CultureInfo.CurrentUICulture, "{0}::IsConnected({1}), autoRefreshConnectionId = {2}", typeof(TItem).Name, value, autoRefreshConnectionId));
                    RefreshCommand.NotifyCanExecuteChanged();
                    PullRefreshCommand.NotifyCanExecuteChanged();
                    if (!value)
                    {
                        // A disconnect clears any -2, -4 or -6 marker, which also ends the busy
                        // short-circuit below.
                        autoRefreshConnectionId = -1;
                    }
                }
            }
        }

        protected bool IsBusy
        {
            get => isBusyCount > 0;
            set
            {
                // Short-circuit late doubly-nested calls; their exit finds the count at zero and
                // is skipped as well.
                if (value ? autoRefreshConnectionId < -2 : isBusyCount == 0)
                {
                    scanTool.Logger.AddLog(string.Format(CultureInfo.CurrentUICulture, "{0}::IsBusy({1}) short circuit", typeof(TItem).Name, value));
                    return;
                }

                isBusyCount += value ? 1 : -1;
                scanTool.Logger.AddLog(string.Format(CultureInfo.CurrentUICulture, "{0}::IsBusy({1}) count = {2}", typeof(TItem).Name, value, isBusyCount));
                // Only the 0 to 1 and 1 to 0 steps notify: two nested true sets give a count of 2,
                // the first false leaves 1 silently, and the second false reaches 0 and notifies.
                if (isBusyCount == (value ? 1 : 0))
                {
                    OnPropertyChanged(nameof(IsBusy));
                    RefreshCommand.NotifyCanExecuteChanged();
                    PullRefreshCommand.NotifyCanExecuteChanged();
                    OnIsBusyChanged(value);
                    OnPropertyChanged(nameof(IsInProgress));
                }
            }
        }

        public bool IsInProgress => IsBusy;

        /// <summary>
        /// The groups shown, each a list of items.
        /// </summary>
        public ObservableCollection<TItem>? Groups { get; } = [];

        public object? SelectedItem
        {
            get => selectedItem;
            set => SetProperty(ref selectedItem, value);
        }

        /// <summary>
        /// True while the page is shown.
        /// </summary>
        protected bool IsActive => isPageVisible;

        /// <summary>
        /// Groups is created empty with the object, so the null-forgiving operator holds unless a
        /// subclass replaces it.
        /// </summary>
        protected void AddGroupedItem(TItem group)
        {
            Groups!.Add(group);
            SetItems(group);
        }

        /// <summary>
        /// Tells the view that every value may have changed.
        /// </summary>
        protected void StateChanged() => OnPropertyChanged(string.Empty);

        public string? ProgressText
        {
            get => progressText;
            protected set => SetProperty(ref progressText, value);
        }

        /// <summary>
        /// The CanExecute of both RefreshCommand and PullRefreshCommand; the IsConnected and IsBusy
        /// setters re-raise it.
        /// </summary>
        protected bool CanRefresh => IsConnected && !IsBusy;

        protected ScanToolViewModel(ScanTool scanTool, IDialogService dialogService, IErrorService errorService, IMainThreadService mainThreadService) : base()
        {
            this.scanTool = scanTool;
            this.dialogService = dialogService;
            this.errorService = errorService;
            this.mainThreadService = mainThreadService;

            // Connection events drive automatic refreshes while the page is shown.
            scanTool.AfterConnectionChanged += ScanTool_AfterConnectionChanged;
        }

        protected virtual void OnIsBusyChanged(bool isBusy)
        {
        }

        [RelayCommand(CanExecute = nameof(CanRefresh))]
        private async Task PullRefreshAsync()
        {
            // Exceptions are caught inside, so the pull indicator is always cleared, whether the
            // refresh ran, was refused or failed.
            _ = await ExecuteRefreshAsync(true);
            IsRefreshing = false;
        }

        private async Task<bool> ExecuteRefreshAsync(bool isPullingToRefresh)
        {
            scanTool.Logger.AddLog(string.Format(CultureInfo.CurrentUICulture, "{0}::RefreshCommand.ExecuteAsync({1})", typeof(TItem).Name, isPullingToRefresh));
            // With the engine off and the flag false, the refresh goes ahead and sets the flag; a
            // later engine-off refresh shows the alert and returns false.
            if (scanTool.IsEngineRunning == false)
            {
                if (DisplayWarningIfEngineRunning)
                {
                    mainThreadService.BeginInvokeOnMainThread(async () =>
                    {
                        await dialogService.DisplayOKAlert(AccessoryModeSelectionDialogTitle, EngineOffMustBeInAccessoryModeMessage);
                    });

                    return false;
                }

                DisplayWarningIfEngineRunning = true;
            }

            try
            {
                // Returns true only when RefreshCore completes.
                IsBusy = true;
                await RefreshCore();
                return true;
            }
            catch (Exception ex)
            {
                await errorService.ShowError(ex, ReconnectingToScanTool);
            }
            finally
            {
                // The busy count drops before the marker moves, so a refresh entered at -2 is
                // counted and left normally; after it the marker goes -2 to -4, and the next
                // finished refresh moves it to -6.
                IsBusy = false;
                if (autoRefreshConnectionId == -4)
                {
                    autoRefreshConnectionId = -6;
                    RefreshCommand.NotifyCanExecuteChanged();
                }
                else if (autoRefreshConnectionId == -2)
                {
                    scanTool.Logger.AddLog(string.Format(CultureInfo.CurrentUICulture, "{0}::RefreshCommand.ExecuteAsync() Changing to -4", typeof(TItem).Name));
                    autoRefreshConnectionId = -4;
                }
            }

            return false;
        }

        /// <summary>
        /// Same steps as ExecuteRefreshAsync without a result; this backs RefreshCommand, which the
        /// connection handler and AfterOnPageAppearing invoke.
        /// </summary>
        [RelayCommand(CanExecute = nameof(CanRefresh))]
        private async Task RefreshAsync()
        {
            scanTool.Logger.AddLog(string.Format(CultureInfo.CurrentUICulture, "{0}::RefreshCommand.ExecuteAsync()", typeof(TItem).Name));
            if (scanTool.IsEngineRunning == false)
            {
                if (DisplayWarningIfEngineRunning)
                {
                    mainThreadService.BeginInvokeOnMainThread(async () =>
                    {
                        await dialogService.DisplayOKAlert(AccessoryModeSelectionDialogTitle, EngineOffMustBeInAccessoryModeMessage);
                    });

                    return;
                }

                DisplayWarningIfEngineRunning = true;
            }

            try
            {
                IsBusy = true;
                await RefreshCore();
            }
            catch (Exception ex)
            {
                await errorService.ShowError(ex, ReconnectingToScanTool);
            }
            finally
            {
                IsBusy = false;
                if (autoRefreshConnectionId == -4)
                {
                    autoRefreshConnectionId = -6;
                    RefreshCommand.NotifyCanExecuteChanged();
                }
                else if (autoRefreshConnectionId == -2)
                {
                    scanTool.Logger.AddLog(string.Format(CultureInfo.CurrentUICulture, "{0}::RefreshCommand.ExecuteAsync() Changing to -4", typeof(TItem).Name));
                    autoRefreshConnectionId = -4;
                }
            }
        }

        /// <summary>
        /// async void because it is an event handler; RefreshAsync catches its own exceptions.
        /// </summary>
        private async void ScanTool_AfterConnectionChanged(object? sender, ConnectionStateEventArgs e)
        {
            // Connection changes while the page is hidden are dropped entirely.
            if (!isPageVisible)
            {
                return;
            }

            int connectionId = scanTool.Status.ConnectionId;

            scanTool.Logger.AddLog(string.Format(CultureInfo.CurrentUICulture, "{0}::ScanTool_AfterConnectionChanged({1})({2}), IsBusy = {3}, autoRefreshConnectionId = {4}", typeof(TItem).Name, scanTool.Settings.InterfaceCommunicationType, e.Connected, IsBusy, autoRefreshConnectionId));
            // An event for another connection id is dropped while a refresh is in progress or a
            // positive id is already held.
            if ((autoRefreshConnectionId != connectionId) && (IsInProgress || autoRefreshConnectionId > 0))
            {
                return;
            }

            IsConnected = e.Connected;
            // Example: marker 0, connected event with id 3 gives 3 > 0, so 3 is adopted and a
            // refresh runs; a repeat event with id 3 matches neither test and is only logged.
            if (autoRefreshConnectionId < 0 || connectionId > autoRefreshConnectionId)
            {
                scanTool.Logger.AddLog(string.Format(CultureInfo.CurrentUICulture, "{0}::ScanTool_AfterConnectionChanged({1})({2}), autoRefreshConnectionId changed from {3} to {4}", typeof(TItem).Name, scanTool.Settings.InterfaceCommunicationType, e.Connected, autoRefreshConnectionId, connectionId));
                autoRefreshConnectionId = connectionId;
                if (!IsConnected)
                {
                    // No refresh on a disconnect; the adopted id is kept.
                    return;
                }

                if (isPageVisible)
                {
                    await RefreshCommand.ExecuteAsync(null);
                }
                else
                {
                    autoRefreshConnectionId = -2;
                }
            }
            else
            {
                scanTool.Logger.AddLog(string.Format(CultureInfo.CurrentUICulture, "{0}::ScanTool_AfterConnectionChanged({1})({2}) ignored", typeof(TItem).Name, scanTool.Settings.InterfaceCommunicationType, e.Connected));
            }
        }

        protected abstract Task RefreshCore();

        /// <summary>
        /// Takes on the scan tool's connection state, runs a refresh left pending while another
        /// page was on top, then hands on to AfterOnPageAppearing.
        /// </summary>
        public async Task OnPageAppearingAsync()
        {
            isPageVisible = true;
            IsConnected = scanTool.IsConnected;
            // IsConnected is set first so CanRefresh reflects the tool; the refresh runs only for
            // a held -2 marker, and didRefresh is true only if it completed.
            bool didRefresh = autoRefreshConnectionId == -2 && CanRefresh && await ExecuteRefreshAsync(false);
            AfterOnPageAppearing(didRefresh);
        }

        public Task OnPageDisappearingAsync()
        {
            // The connection handler drops events from here until the page appears again.
            isPageVisible = false;
            AfterOnPageDisappearing();
            return Task.CompletedTask;
        }

        protected virtual void AfterOnPageDisappearing()
        {
        }

        /// <summary>
        /// Ends the pull-to-refresh indicator when a page stops refreshing.
        /// </summary>
        protected virtual void AfterOnPageRefreshStopped() => IsRefreshing = false;

        /// <summary>
        /// Loading and unloading need no work here; visibility is tracked through appearing and
        /// disappearing.
        /// </summary>
        public Task OnPageLoadedAsync() => Task.CompletedTask;

        public Task OnPageUnloadedAsync() => Task.CompletedTask;

        /// <summary>
        /// didRefresh is ignored here; an override can use it to skip the refresh when items are
        /// already loaded.
        /// </summary>
        protected virtual void AfterOnPageAppearing(bool didRefresh)
        {
            // Refreshes on every appearance; CanRefresh turns the call into a no-op while
            // disconnected or busy.
            mainThreadService.BeginInvokeOnMainThread(async () =>
            {
                // ExecuteAsync runs whatever CanExecute says, so CanRefresh is asked first.
                if (RefreshCommand.CanExecute(null))
                    await RefreshCommand.ExecuteAsync(null);
            });
        }
    }
}
