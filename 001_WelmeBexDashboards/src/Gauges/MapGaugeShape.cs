namespace WelmeBex.Dashboards.Gauges
{
    /// <summary>
    /// The shape a map gauge shows its map in.
    /// </summary>
    public enum MapGaugeShape
    {
        Square,
        Circle,
    }

    /// <summary>
    /// The size of a map gauge's map.
    /// </summary>
    public record MapSettings(double Width, double Height);
}
