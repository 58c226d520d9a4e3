using System.Diagnostics;

namespace WelmeBex.AppCore.Services
{
    /// <summary>
    /// Provides a simple handler for timing operations and compiling the total time used.
    /// </summary>
    internal class OperationTimer
    {
        /// <summary>
        /// Start/stop times for known operations.
        /// </summary>
        private readonly Dictionary<string, StartStopTime> timers = [];

        /// <summary>
        /// Start timing an operation.
        /// </summary>
        /// <param name="operationName">The operation to time</param>
        [Conditional("DEBUG")]
        internal void Start(string operationName)
        {
            /* Attempt to read the existing value from the dictionary before adding a new value */
            this.timers.TryGetValue
            (
                operationName,
                out StartStopTime? value
            );

            // An existing entry is left as it is, so calling Start again for the same name keeps
            // the first start time.
            if (value is null)
            {
                this.timers.TryAdd(operationName, new StartStopTime());
            }
        }

        /// <summary>
        /// Stop timing the specified operation.
        /// </summary>
        /// <param name="operationName">The operation to stop timing</param>
        [Conditional("DEBUG")]
        internal void Stop(string operationName)
        {
            // Stop for a name that was never started does nothing.
            this.timers.TryGetValue
            (
                operationName,
                out StartStopTime? value
            );

            if (value is not null)
            {
                // Calling Stop again overwrites the stop time, so Duration is measured to the last
                // Stop.
                value.StopTime = DateTime.Now;
            }
        }

        private class StartStopTime
        {
            private readonly DateTime _starttime;
            private DateTime _stoptime;

            internal DateTime StartTime
            {
                get { return this._starttime; }
            }

            internal DateTime StopTime
            {
                set { this._stoptime = value; }
            }

            internal TimeSpan Duration
            {
                // If the timer is still running, the stop time is DateTime.MinValue and Duration
                // is zero. Example: started 10:00:00 and stopped 10:00:02.5 gives 2.5 seconds.
                get { return this._stoptime == DateTime.MinValue ? TimeSpan.Zero : this._stoptime - this._starttime; }
            }

            internal StartStopTime()
            {
                this._starttime = DateTime.Now;
            }

            internal StartStopTime(DateTime startTime)
            {
                this._starttime = startTime;
            }
        }
    }
}
