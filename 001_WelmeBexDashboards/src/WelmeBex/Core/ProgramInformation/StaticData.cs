namespace WelmeBex.Core.ProgramInformation
{
    /// <summary>
    /// What the running program knows about the vehicle it is connected to.
    /// </summary>
    public static class StaticData
    {
        /// <summary>
        /// True until the vehicle's VIN is known.
        /// </summary>
        public static bool IsUnknownVin { get; set; } = true;

        /// <summary>
        /// Raised when the units that speeds are shown in may have changed.
        /// </summary>
        public static event EventHandler SpeedMeasurementSystemChanged;

        public static void RaiseSpeedMeasurementSystemChanged(object sender, EventArgs e) => SpeedMeasurementSystemChanged?.Invoke(sender, e);
    }
}
