using CommunityToolkit.Mvvm.Messaging;
using WelmeBex.AppCore.Primitives;
using OBD2 = WelmeBex.OBD2;
using WelmeBex.Utilities.Services;
using Utilities = WelmeBex.Utilities;

#if NET8_0_IOS
using Foundation;
using UIKit;
#endif

namespace WelmeBex.AppCore.Services
{
    public class AppLifecycleService : IAppLifecycleService
    {
        private readonly WelmeBex.OBD2.ScanTool scantool;
        private readonly WelmeBex.Utilities.Logging.LoggingManager loggingManager;
        private readonly WelmeBex.Utilities.IPIDMonitor pidMonitor;
        private readonly WelmeBex.Utilities.Services.IGeoLocationService geoLocationService;
        private readonly ICarScreenService carScreenService;
        private readonly IMessenger messenger;
        private readonly IErrorService errorService;

        private bool isInForeground;
        public bool IsInForeground
        {
            get { return isInForeground; }
            private set { isInForeground = value; }
        }

        public bool IsAnyWindowInForeground
        {
            get { return IsInForeground || IsCarScreenInForeground; }
        }

        public bool IsInPresentableState
        {
            get { return false; }
        }

        public bool IsCarScreenInForeground
        {
            get { return false; }
        }

        public AppLifecycleService
        (
            WelmeBex.OBD2.ScanTool scantool,
            WelmeBex.Utilities.Logging.LoggingManager loggingManager,
            WelmeBex.Utilities.IPIDMonitor pidMonitor,
            WelmeBex.Utilities.Services.IGeoLocationService geoLocationService,
            ICarScreenService carScreenService,
            IMessenger messenger,
            IErrorService errorService
        )
        {
            this.scantool = scantool;
            this.loggingManager = loggingManager;
            this.pidMonitor = pidMonitor;
            this.geoLocationService = geoLocationService;
            this.carScreenService = carScreenService;
            this.messenger = messenger;
            this.errorService = errorService;
        }

        /// <summary>
        /// Asks for time to finish in the background; only iOS stops an app there without it,
        /// elsewhere the app keeps running.
        /// </summary>
        public void StartBackgroundTask()
        {
        }

        public void StartHandlingEvents()
        {
            this.messenger.Register<object, AppLifecycleMessage>(this, this.LifecycleMessageHandler);

            this.scantool.AfterConnectionChanged += async (s, e) => await this.scantool_ConnectionStateChangedAsync(e);
        }

        private async void LifecycleMessageHandler(object sender, AppLifecycleMessage message)
        {
            switch (message.State)
            {
                case AppLifecycleState.Stopped:
                    if (this.carScreenService.IsConnected)
                    {
                        // no-op at this point; in the event that we get distracted during Android Auto
                        // initialization, then the next step involves checking the IsCarScreenInForeground
                        // property
                    }
                    else
                    {
                        this.loggingManager.Save(true);

                        this.geoLocationService.StopListening();

                        this.DisconnectIfConnectingOrConnectedAndInBackground();
                    }

                    break;

                case AppLifecycleState.Resumed:
                    this.geoLocationService.StartListening();

                    break;

                case AppLifecycleState.Destroying:
                    this.RuniOSWiFiBackgroundTask();

                    break;           
            }
        }

        private async Task scantool_ConnectionStateChangedAsync
        (
            WelmeBex.OBD2.ConnectionStateEventArgs e
        )
        {
            switch (e.Connected)
            {
                case true:
                    /* Set isInForeground to true to force starting data collection */
                    this.isInForeground = true;

                    /* Start Logging: WhenConnected starts the CSV log of the active vehicle, as the play button does */
                    if (this.loggingManager.Trigger == Utilities.Logging.LoggingTrigger.WhenConnected)
                        await this.loggingManager.StartLoggingAsync();

                    /* A log left open over a disconnect gets its rows again: its polling ended with the connection */
                    if (this.loggingManager.IsLoggingCsv)
                        this.pidMonitor.Start();

                    /* If GPS is enabled, start listening for location updates at the polling interval */
#if NET8_0_IOS || NET8_0_MACCATALYST
                    if (((Utilities.IPIDConfigurationManager)this.pidMonitor.ConfigurationManager).IsGpsEnabled)
                    {
                        await this.geoLocationService.StartListeningAsync(this.pidMonitor.PollingInterval);
                    }
#endif

                    break;
            }
        }

        private void DisconnectIfConnectingOrConnectedAndInBackground()
        {
            switch (this.scantool.IsConnected)
            {
#if NET8_0_IOS
                case OBD2.ConnectionState.Connecting:
                case OBD2.ConnectionState.Connected:
                    Task.Run
                    (
                        () =>
                        {
                            this.scantool.Disconnect
                            (
                                WelmeBex.Utilities.Logging.NotificationFilter.iOSWiFi
                            );
                        }
                    );

                    break;
#endif
            }
        }

        /* Requests background execution time from iOS so that a Wi-Fi connection to the
         * OBD2 device can be closed cleanly before the app is suspended. */
        private void RuniOSWiFiBackgroundTask()
        {
#if NET8_0_IOS
            if (this.scantool.ConnectionState == OBD2.ConnectionState.Connected &&
                this.scantool.ConnectionType == OBD2.ScanToolConnectionType.iOSWiFi)
            {
                nint taskID = UIApplication.SharedApplication.BeginBackgroundTask
	            (
		            () =>
		            {
                        /* Forcibly abort the application shutdown if we haven't completed disconnecting
                         * by the time we get to this point in the workflow */
			            this.errorService.AbortApplicationShutdown();
		            }
	            );

	            Task t = Task.Run
                (
                    async () =>
		            {
	                    DateTime startTime = DateTime.Now;

		                this.scantool.Disconnect(Utilities.Logging.NotificationFilter.iOSWiFi);

		                /* Do this so that we exit the foreground state so that the work done in the Disconnect
                         * method actually gets done */
		                while (this.IsInForeground)
		                {
			                this.IsInForeground = false;

			                if ((DateTime.Now - startTime).Seconds >= 40)
			                {
                                /* Forcibly abort the application shutdown if we have been waiting 40 seconds
                                 * for this Disconnect to work */
				                this.errorService.AbortApplicationShutdown();
			                }

                            /* A bit of polling... not great, but prudent for a corner case */
			                await Task.Delay(500);
		                }

		                UIApplication.SharedApplication.EndBackgroundTask(taskID);
		            }
	            );

                t.Wait(TimeSpan.FromSeconds(40));
            }
#endif
        }
    }
}
