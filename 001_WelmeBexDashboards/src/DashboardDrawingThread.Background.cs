namespace WelmeBex.Dashboards
{
    /// <summary>
    /// A drawing thread that draws a layout given by its configuration, in place of a dashboard
    /// page's gauges.
    /// </summary>
    public partial class DashboardDrawingThread
    {
        private readonly DashboardDrawingInBackgroundConfiguration? configuration;
        private Task? layoutDrawing;

        public DashboardDrawingThread(DashboardDrawingInBackgroundConfiguration configuration)
            : this(null!, null!, null!, "Dashboard Layout Drawer")
            => this.configuration = configuration;

        /// <summary>
        /// Starts drawing: the configuration's layout, else the dashboard page's gauges.
        /// </summary>
        public Task StartAsync()
        {
            if (configuration is null)
                Start();
            else
                layoutDrawing ??= Task.Run(drawLayoutAsync);
            return Task.CompletedTask;
        }

        public Task RestartDrawingAsync()
        {
            RequestResume();
            return Task.CompletedTask;
        }

        public Task PauseDrawingAsync()
        {
            RequestPause();
            return Task.CompletedTask;
        }

        /// <summary>
        /// The layout is drawn again on each pass while drawing isn't paused; a layout draws on its
        /// view's thread.
        /// </summary>
        private async Task drawLayoutAsync()
        {
            while (!stopDrawingThread)
            {
                if (!pauseDrawingThread)
                    configuration!.Layout.InvalidateLayout();
                await Task.Delay(configuration!.LoopDelay);
            }
        }
    }
}
