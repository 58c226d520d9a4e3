namespace WelmeBex.Maui
{
    /// <summary>
    /// Drawing choices for trying the gauges out.
    /// </summary>
    public static class DebugOptions
    {
        /// <summary>
        /// Set, a compass turns its needle over a fixed rose instead of the rose under a fixed
        /// needle.
        /// </summary>
        public static bool RotateNeedleInsteadOfScale { get; set; }
    }
}
