namespace WelmeBex.Utilities.Settings
{
    /// <summary>
    /// The app-wide settings the dashboards read.
    /// </summary>
    public class Settings
    {
        public static Settings Instance { get; } = new();

        /// <summary>
        /// What the map gauges show.
        /// </summary>
        public MapDisplayMode MapDisplayMode { get; set; }
    }
}
