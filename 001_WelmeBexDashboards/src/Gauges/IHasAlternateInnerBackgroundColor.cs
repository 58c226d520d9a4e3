namespace WelmeBex.Dashboards.Gauges
{
    /// <summary>
    /// Has alternate inner background color
    /// </summary>
    public interface IHasAlternateInnerBackgroundColor
    {
        /// <summary>
        /// Gets the name of the alternate inner background color.
        /// </summary>
        /// <value>
        /// The name of the alternate inner background color.
        /// </value>
        string AlternateInnerBackgroundColorName { get; }
    }
}
