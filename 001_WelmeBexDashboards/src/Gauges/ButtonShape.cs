namespace WelmeBex.Dashboards.Gauges
{
    /// <summary>
    /// The shape of a push button.
    /// </summary>
    public enum ButtonShape
    {
        Circle,
        Rectangle,
    }
}
