/*
 * Answers dashboard push-button gauges: it toggles CSV logging, zeroes the device sensors and
 * rejects fuel economy and trip resets. Starting to log first connects to the adapter when the
 * scan tool is not connected, and gives up if that connection fails. Start and stop run as async
 * void methods, so the returned tasks complete at once, and any error is shown as an OK alert
 * rather than passed to the caller.
 */
using WelmeBex.AppCore.Connection;
using WelmeBex.AppCore.Services;
using WelmeBex.Dashboards.Gauges;
using WelmeBex.OBD2;
using WelmeBex.OBD2.Logging;
using WelmeBex.Utilities.Logging;
using WelmeBex.Utilities.Sensors;
using WelmeBex.Utilities.VehicleManagement;

namespace WelmeBex.AppCore.Dashboards
{
    public class PushButtonGaugeResponder : IPushButtonGaugeResponder
    {
        public PushButtonGaugeResponder(
            ScanTool scanTool,
            IVehicleManagementService vehicleManagementService,
            LoggingManager loggingManager,
            ISensorManagerService sensorManagerService,
            IDialogService dialogService)
        {
            this.scanTool = scanTool;
            this.vehicleManagementService = vehicleManagementService;
            this.loggingManager = loggingManager;
            this.sensorManagerService = sensorManagerService;
            this.dialogService = dialogService;
        }

        private readonly ScanTool scanTool;
        private readonly IVehicleManagementService vehicleManagementService;
        private readonly LoggingManager loggingManager;
        private readonly ISensorManagerService sensorManagerService;
        private readonly IDialogService dialogService;

        /// <summary>
        /// Logging counts as active only while the logging manager writes CSV.
        /// </summary>
        public bool IsLoggingActive => loggingManager.IsLoggingCsv;

        /// <summary>
        /// True when not logging, or when every required PID is GPS. An empty RequiredPIDs list
        /// also gives true, as All on an empty sequence is true.
        /// </summary>
        public bool IsLoggingGpsOnly => !IsLoggingActive || loggingManager.RequiredPIDs.All(pid => pid.PIDType == OBD2.Parameters.PIDType.Gps);

        public Task StartOrStopLoggingAsync(Action actionStarted)
        {
            // The caller's callback runs before the toggle starts; a null action is skipped.
            actionStarted?.Invoke();

            // IsLoggingActive is read once to choose the branch; e.g. when it is false while idle,
            // this call starts logging.
            if (IsLoggingActive)
                PerformStopLogging();
            else
                PerformStartLogging();

            return Task.CompletedTask;
        }

        public Task CalibrateDeviceSensorsAsync(Action actionStarted)
        {
            actionStarted?.Invoke();
            sensorManagerService.ZeroSensors();
            return Task.CompletedTask;
        }

        /// <summary>
        /// The dashboards' fuel economy total and trip are not in the app yet.
        /// </summary>
        public Task ResetTotalFuelEconomyAsync(Action actionStarted) => throw new NotSupportedException();

        /// <summary>
        /// Throws synchronously from the call instead of returning a faulted task.
        /// </summary>
        public Task ResetTripAsync(Action actionStarted) => throw new NotSupportedException();

        private async void PerformStartLogging()
        {
            if (scanTool.IsConnected == false)
            {
                // A new ConnectionHandler is built for each start, using this responder's
                // services.
                var connectionHandler = new ConnectionHandler(vehicleManagementService, scanTool, sensorManagerService, dialogService);
                var success = await connectionHandler.ConnectToAdapterAsync();

                if (success == false)
                {
                    return;
                }
            }
            
            try
            {
                await loggingManager.StartLoggingAsync();
            }
            catch (OBD2.WelmeBexException ex)
            {
                var text = $"The adapter reported an error while trying to start logging:\n\n{ex.Message}";

                var title = "Adapter Error";

                await dialogService.DisplayOKAlert(title, text);
            }
            catch(Exception ex)
            {
                var text = $"An error occurred while trying to start logging:\n\n{ex.Message}";

                var title = "Error";

                await dialogService.DisplayOKAlert(title, text);
            }
        }

        /// <summary>
        /// This is async void, so an exception from StopLoggingAsync is shown here, as when starting.
        /// </summary>
        private async void PerformStopLogging()
        {
            try
            {
                await loggingManager.StopLoggingAsync();
            }
            catch (OBD2.WelmeBexException ex)
            {
                var text = $"The adapter reported an error while trying to stop logging:\n\n{ex.Message}";

                var title = "Adapter Error";

                await dialogService.DisplayOKAlert(title, text);
            }
            catch(Exception ex)
            {
                var text = $"An error occurred while trying to stop logging:\n\n{ex.Message}";

                var title = "Error";

                await dialogService.DisplayOKAlert(title, text);
            }
        }
    }
}
