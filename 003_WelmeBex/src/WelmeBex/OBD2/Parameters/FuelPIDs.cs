using System.Collections;

namespace WelmeBex.OBD2.Parameters;

public partial class FuelPIDs : IEnumerable<FuelPID>
{
    #region Fields

    private FuelPID instantFuelEconomy;
    private FuelPID totalFuelEconomy;
    private FuelPID fuelRate;
    private FuelPID instantCO2Rate;
    private FuelPID totalCO2;
    private FuelPID co2Flow;

    #endregion

    /// <summary>
    /// Internal; the shared instance is PID.Fuel.
    /// </summary>
    internal FuelPIDs()
    {
    }

    #region Properties

    #region Public

    public FuelPID InstantFuelEconomy => this.instantFuelEconomy;

    public FuelPID TotalFuelEconomy => this.totalFuelEconomy;

    public FuelPID FuelRate => this.fuelRate;

    public FuelPID InstantCO2Rate => this.instantCO2Rate;

    public FuelPID TotalCO2 => this.totalCO2;

    public FuelPID CO2Flow => this.co2Flow;

    public FuelPID[] All
    {
        // A new array on each call, in a fixed order.
        get => new FuelPID[] { this.instantFuelEconomy, this.totalFuelEconomy, this.fuelRate, this.instantCO2Rate, this.totalCO2, this.co2Flow };
    }

    #endregion
    #endregion
}
