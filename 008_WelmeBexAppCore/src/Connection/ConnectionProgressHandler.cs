/*
 * Shows connection progress in a dialog: once a dialog is set, each connection message from the
 * scan tool's message log replaces the dialog's text. When the dialog asks to close, the handler
 * raises its own CloseRequested once and completes the task that IsClosed checks. Cancel passes
 * through to the scan tool. Closing unsubscribes from both events.
 */
using WelmeBex.AppCore.Services;
using WelmeBex.Core;
using WelmeBex.OBD2;
using WelmeBex.OBD2.Logging;

namespace WelmeBex.AppCore.Connection
{
    public class ConnectionProgressHandler : Interfaces.ICloseableAsync
    {
        public ConnectionProgressHandler(ScanTool scanTool, IErrorService errorService)
        {
            wasCloseCalled = false;

            this.scanTool = scanTool;
            this.errorService = errorService;
            this.closeTaskCompletionSource = new();
        }

        private Interfaces.ICloseableMessageDialog? connectionDialog;

        /// <summary>
        /// Both subscriptions are added on every call; earlier ones are removed first and again
        /// when the handler is closed.
        /// </summary>
        public void SetConnectionDialog(Interfaces.ICloseableMessageDialog dialog)
        {
            DetachEvents();
            connectionDialog = dialog;
            connectionDialog.CloseRequested += ConnectionDialog_CloseRequested;
            scanTool.MessageLog.ConnectionMessageAvailable += MessageLog_ConnectionMessageAvailable;
        }

        public async Task CloseAsync()
        {
            if (connectionDialog is not null)
            {
                await connectionDialog.CloseAsync();
            }
            DetachEvents();
        }

        /// <summary>
        /// True only after the dialog has requested closing; neither CloseAsync completes this
        /// task.
        /// </summary>
        public bool IsClosed => closeTaskCompletionSource.Task.IsCompleted;

        public void Cancel()
        {
            scanTool.Cancel();
        }

        /// <summary>
        /// Custom accessors keep subscribers in closeRequested, which RaiseCloseRequested invokes.
        /// </summary>
        public event AsyncEventHandler? CloseRequested
        {
            add => closeRequested += value;
            remove => closeRequested -= value;
        }

        private void MessageLog_ConnectionMessageAvailable(object? sender, MessageLogEventArgs e)
        {
            connectionDialog?.SetMessage(e.Text);
        }

        private readonly ScanTool scanTool;
        private readonly IErrorService errorService;
        private readonly TaskCompletionSource closeTaskCompletionSource;
        private bool wasCloseCalled;
        private AsyncEventHandler? closeRequested;

        /// <summary>
        /// Runs when called through ICloseableAsync. Once the dialog has requested closing, it only
        /// unsubscribes and does not call the dialog's CloseAsync.
        /// </summary>
        async Task Interfaces.ICloseableAsync.CloseAsync()
        {
            if (wasCloseCalled)
            {
                DetachEvents();
                return;
            }
            if (connectionDialog is not null)
            {
                await connectionDialog.CloseAsync();
            }
            DetachEvents();
        }

        private void DetachEvents()
        {
            if (connectionDialog is not null)
            {
                connectionDialog.CloseRequested -= ConnectionDialog_CloseRequested;
            }
            scanTool.MessageLog.ConnectionMessageAvailable -= MessageLog_ConnectionMessageAvailable;
        }

        private Task ConnectionDialog_CloseRequested(object? sender, EventArgs e)
        {
            // wasCloseCalled makes repeated close requests raise CloseRequested only once.
            if (wasCloseCalled == false)
            {
                RaiseCloseRequested();
            }
            return Task.CompletedTask;
        }

        private void RaiseCloseRequested()
        {
            // The flag is set before subscribers run, so a request arriving during them is
            // ignored; TrySetResult returns false instead of throwing if the task is already
            // complete.
            wasCloseCalled = true;
            closeRequested?.Invoke(this, EventArgs.Empty);
            closeTaskCompletionSource.TrySetResult();
        }
    }
}
