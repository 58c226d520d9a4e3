using System.Threading.Tasks;

namespace WelmeBex.Dashboards.Gauges
{
    /// <summary>
    /// Push button gauge responder
    /// </summary>
    public interface IPushButtonGaugeResponder
    {
        /// <summary>
        /// Gets a value indicating whether this instance is logging active.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is logging active; otherwise, <c>false</c>.
        /// </value>
        bool IsLoggingActive { get; }
        /// <summary>
        /// True while no values of the vehicle are being recorded: no recording, or one of GPS
        /// values only.
        /// </summary>
        bool IsLoggingGpsOnly => !IsLoggingActive;
        /// <summary>
        /// Resets the total fuel economy asynchronous.
        /// </summary>
        /// <param name="actionStarted">The action started.</param>
        Task ResetTotalFuelEconomyAsync(Action actionStarted);
        /// <summary>
        /// Starts the or stop logging asynchronous.
        /// </summary>
        /// <param name="actionStarted">The action started.</param>
        Task StartOrStopLoggingAsync(Action actionStarted);
        /// <summary>
        /// Calibrates the device sensors asynchronous.
        /// </summary>
        /// <param name="actionStarted">The action started.</param>
        Task CalibrateDeviceSensorsAsync(Action actionStarted);
        /// <summary>
        /// Resets the trip asynchronous.
        /// </summary>
        /// <param name="actionStarted">The action started.</param>
        Task ResetTripAsync(Action actionStarted);
    }
}
