namespace WelmeBex.Dashboards.Gauges
{
    /// <summary>
    /// The file an arc style is saved in.
    /// </summary>
    public static class ArcConstants
    {
        public const string FileExtension = ".dsarcstyle";

        public const string FileVersion = "1.0.0";
    }

    public static class UtilityConstants
    {
        /// <summary>
        /// The opacity of a colour that hides what is behind it.
        /// </summary>
        public const float DefaultAlphaOpaque = 1.0F;
    }

    /// <summary>
    /// The kinds, sizes and reflections of an arc gauge's frame.
    /// </summary>
    public enum FrameType
    {
        Default,
        Flat,
    }

    public enum FrameSize
    {
        Small,
        Medium,
        Large,
    }

    public enum ReflectionIntensity
    {
        None,
        Low,
        High,
    }
}
