namespace WelmeBex.Utilities.HybridEV;

public interface IEVEnergyCalculator
{
    void Start();

    /// <summary>
    /// The energy taken from the traction battery while its voltage and current were read, in
    /// kilowatt-hours; energy put back counts against it.
    /// </summary>
    double EnergyUsed { get; }
}
