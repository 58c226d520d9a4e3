namespace WelmeBex.Utilities.Distance;

/// <summary>
/// Adds up the distance driven from the vehicle speeds the PID monitor reads.
/// </summary>
public interface IDistanceCalculator
{
    void Start();

    /// <summary>
    /// The kilometres driven since the start.
    /// </summary>
    double Distance { get; }
}
