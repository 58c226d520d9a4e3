using WelmeBex.Core.Logging;
using WelmeBex.Dashboards.Gauges;
using WelmeBex.Utilities;

namespace WelmeBex.Dashboards
{
    /// <summary>
    /// Class to handle the drawing of a dashboard by running separate thread to invalidate all the
    /// gauges on a dashboard
    /// </summary>
    public partial class DashboardDrawingThread
    {
        private readonly IMessageLogService messageLogService;
        private readonly IMainThreadService mainThreadService;
        private readonly Func<SingleDashboardPage> getDashboardPage;

        // Status and pausing
        private Thread? gaugeDrawingThread;
        /// <summary>
        /// Both flags are volatile so the drawing thread sees a change made by another thread
        /// without a lock.
        /// </summary>
        private volatile bool stopDrawingThread;
        private volatile bool pauseDrawingThread;
        /// <summary>
        /// Milliseconds between refresh passes; Timeout.Infinite halts drawing.
        /// </summary>
        private volatile int loopDelay;
        private readonly string threadName;

        /// <summary>
        /// Construct an instance to draw the dashboard
        /// </summary>
        /// <param name="messageLogService">Service to log messages to</param>
        /// <param name="mainThreadService">Service for calling back to the main thread</param>
        /// <param name="getDashboardPage">Function to get the current dashboard page to be drawn</param>
        /// <param name="threadName">Optional name for the thread</param>
        public DashboardDrawingThread(
            IMessageLogService messageLogService,
            IMainThreadService mainThreadService,
            Func<SingleDashboardPage> getDashboardPage,
            string threadName = "Dashboard Drawer")
        {
            this.messageLogService = messageLogService;
            this.mainThreadService = mainThreadService;
            this.getDashboardPage = getDashboardPage;
            gaugeDrawingThread = null;
            stopDrawingThread = false;
            pauseDrawingThread = false;
            this.threadName = threadName;
        }

        /// <summary>
        /// Start the gauge drawing thread if it isn't already running and you can always start
        /// </summary>
        public void Start()
        {
            // Don't do if thread is already running
            if (gaugeDrawingThread is not null)
            {
                messageLogService.WriteMessage($"{threadName} Thread can't be started again. It is already running");
                return;
            }

            // Start a thread to invalidate the gauge for drawing
            messageLogService.WriteMessage($"Starting new {threadName} Thread");
            // Stop clears the thread handle, so Start can run again after Stop.
            stopDrawingThread = false;
            gaugeDrawingThread = new Thread(drawingThreadRun);
            gaugeDrawingThread.Name = threadName;
            gaugeDrawingThread.Start();
        }

        /// <summary>
        /// Ready to stop the thread if user stops the CSV file recording
        /// or pauses live data to the dashboard
        /// </summary>
        public void Stop()
        {
            // Stop only raises the flag; the loop exits at its next check, possibly after one more
            // refresh pass.
            if (gaugeDrawingThread != null)
            {
                // We are asking the drawing thread to stop
                stopDrawingThread = true;
                gaugeDrawingThread = null;
            }
        }

        /// <summary>
        /// Holds drawing until RequestResume, so no pass draws a page being switched.
        /// </summary>
        public void RequestPause() => pauseDrawingThread = true;

        public void RequestResume() => pauseDrawingThread = false;

        /// <summary>
        /// Sets the wait between refresh passes; Timeout.Infinite halts drawing until it is set again.
        /// </summary>
        public void SetLoopDelay(int milliseconds) => loopDelay = milliseconds;

        /// <summary>
        /// Thread to handle repeated calls to refresh the gauges on the dashboard page
        /// </summary>
        private async void drawingThreadRun()
        {
            // The page is fetched on every pass, so a page swapped in by getDashboardPage is
            // picked up on the next iteration.
            var thisThread = Thread.CurrentThread;
            while (!stopDrawingThread && ReferenceEquals(gaugeDrawingThread, thisThread))
            {
                if (pauseDrawingThread || loopDelay == Timeout.Infinite)
                {
                    await Task.Delay(10);
                    continue;
                }

                // Show any new display items
                var itemsToRefresh = getDashboardPage().DashboardItems;

                // Bug Fix: OP-238 Don't call LayoutInvalidate unless we have something to Invalidate,
                //          User was running a test config, stopped and then went back into config without
                //          any data,  UI froze.
                if (itemsToRefresh.Any())
                {
                    // Each pass waits for the main thread to finish refreshing before looping,
                    // which throttles redraws to the UI thread's pace.
                    await mainThreadService.RunOnMainThreadAsync(() =>
                    {
                        foreach (var item in itemsToRefresh)
                        {
                            item.Refresh();
                        }
                        // Causes MainActivity to be suspended when launching explicit intent:
                        // Attach the IDE debugger to the running process, then do it again to see
                        // the logcat message in the debugger.
                        // Obvious alternative is to run this on the UI thread (currently being done.)
                        // reference: https://github.com/dotnet/maui/issues/16549
                    });
                    await Task.Delay(loopDelay);
                }
                else
                {
                    // With no items the loop sleeps 10 ms instead of spinning at full CPU.
                    await Task.Delay(10);
                }
            }
        }
    }
}
