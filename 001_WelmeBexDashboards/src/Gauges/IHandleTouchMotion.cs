namespace WelmeBex.Dashboards.Gauges
{
    /// <summary>
    /// Handle touch motion
    /// </summary>
    internal interface IHandleTouchMotion
    {
        /// <summary>
        /// Does the touch motion.
        /// </summary>
        /// <param name="touchMotion">The touch motion.</param>
        /// <param name="x">The x.</param>
        /// <param name="y">The y.</param>
        /// <returns></returns>
        bool DoTouchMotion(TouchMotion touchMotion, float x, float y);
    }
}
