using WelmeBex.Resources.General;
using System.Reflection;

namespace WelmeBex.Dashboards.Gauges
{
    /// <summary>
    /// Push button action
    /// </summary>
    [Obfuscation(ApplyToMembers = true, Exclude = false)]
    public enum PushButtonAction
    {
        /// <summary>
        /// Resets the total fuel economy
        /// </summary>
        [GeneralResourcefulDescription(StringsKeys.ResetTotalFuelEconomy)] ResetTotalFuelEconomy,
        /// <summary>
        /// The log
        /// </summary>
        [GeneralResourcefulDescription(StringsKeys.StartOrStopLogging)] StartOrStopLogging,
        /// <summary>
        /// The calibrate
        /// </summary>
        [GeneralResourcefulDescription(StringsKeys.CalibrateDeviceSensors)] CalibrateDeviceSensors,
        /// <summary>
        /// Resets the trip
        /// </summary>
        [GeneralResourcefulDescription(StringsKeys.ResetTrip)] ResetTrip,
        /// <summary>
        /// A button that does nothing, as a new one is
        /// </summary>
        Sample,
    }
}
