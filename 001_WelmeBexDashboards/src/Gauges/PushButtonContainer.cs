namespace WelmeBex.Dashboards.Gauges
{
    /// <summary>
    /// How the gauges' text scales with the screen.
    /// </summary>
    internal static class PushButtonContainer
    {
        /// <summary>
        /// The gauges draw in device-independent units, which need no adjustment.
        /// </summary>
        public const float ScreenResolutionAdjustment = 1.0F;
    }
}
