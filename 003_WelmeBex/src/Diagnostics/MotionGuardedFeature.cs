/*
 * Guards a feature against use while the vehicle is moving and passes state changes on through the
 * connection manager that the Holder base receives. Callers await EnsureNotInMotionAsync before
 * work that must not run in motion, because it throws when the motion status is a positive
 * response. RaiseStateChangedAsync forwards an event to its handlers and logs any failure.
 * ToggleStateAsync applies a state through the manager's state controller and then releases it.
 */
using System;
using System.Threading.Tasks;
using WelmeBex.Resources.General;

namespace Diagnostics
{
    /// <summary>
    /// Feature that is not available while the vehicle is in motion.
    /// </summary>
    public partial class MotionGuardedFeature : Holder
    {
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private int pendingCount;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private bool isActive;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private bool isBusy;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private EventHandler<CompletedEventArgs> completed;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private EventHandler<StateEventArgs> stateChanged;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private EventHandler stopped;

        internal MotionGuardedFeature(ConnectionManager manager)
            : base(manager)
        {
        }

        /// <summary>
        /// Throws when the vehicle is in motion.
        /// </summary>
        /// <returns><see cref="Task"/> of result of the operation.</returns>
        /// <exception cref="Exception">Vehicle is in motion.</exception>
        private async Task EnsureNotInMotionAsync()
        {
            // Only a Positive response counts as moving, and any other response code lets the
            // caller continue.
            if (await this.GetMotionStatusAsync() == ResponseCodes.ResponseCode.Positive)
            {
                throw new Exception(Strings.FeatureDisabledWhileVehicleInMotionWarningText);
            }
        }

        private async Task RaiseStateChangedAsync(StateEventArgs e)
        {
            // Exceptions from awaiting the invocation are logged through the manager's error log
            // and not rethrown, so a failing handler does not stop the caller.
            try
            {
                await global::TaskExtensions.TaskBridge.InvokeAsync(this.stateChanging, this, e);
            }
            catch (Exception ex)
            {
                this.Manager.ErrorLog.LogException(ex);
            }
        }

        private async Task ToggleStateAsync()
        {
            StateEventArgs args = new StateEventArgs(true, false);
            // Release gets the same args object and runs only after ApplyAsync has completed
            // without throwing.
            await this.Manager.StateController.ApplyAsync(args);
            this.Manager.StateController.Release(args);
        }
    }
}
