namespace WelmeBex.Utilities.Fuel;

public interface IFuelCalculator
{
    void Start();

    /// <summary>
    /// The fuel the engine used while its fuel rate was read, in litres.
    /// </summary>
    double FuelUsed { get; }
}
