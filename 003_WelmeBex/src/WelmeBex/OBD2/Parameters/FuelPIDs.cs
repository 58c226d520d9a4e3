/*
 * Holds one FuelPID for each fuel display type covering economy, fuel rate and CO2 figures. Each
 * is created once with its display type, a number and a unit category. Enumerating the set walks
 * All in a fixed order.
 */
using WelmeBex.OBD2.Units;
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
    /// The numbers 0 to 5 follow the order of All, so each PID's number is its index there.
    /// </summary>
    internal FuelPIDs()
    {
        this.instantFuelEconomy = new FuelPID(FuelDisplayType.InstantFuelEconomy, 0, UnitCategory.FuelEconomy);
        this.totalFuelEconomy = new FuelPID(FuelDisplayType.TotalFuelEconomy, 1, UnitCategory.FuelEconomy);
        this.fuelRate = new FuelPID(FuelDisplayType.FuelRate, 2, UnitCategory.FuelRate);
        this.instantCO2Rate = new FuelPID(FuelDisplayType.InstantCO2Rate, 3, UnitCategory.CO2Rate);
        this.totalCO2 = new FuelPID(FuelDisplayType.TotalCO2, 4, UnitCategory.Mass);
        // CO2 flow takes the airflow unit category, not a CO2 one.
        this.co2Flow = new FuelPID(FuelDisplayType.CO2Flow, 5, UnitCategory.Airflow);
    }

    /// <summary>
    /// Each enumeration builds a fresh array from All, so edits to a returned array are not kept.
    /// </summary>
    public IEnumerator<FuelPID> GetEnumerator() => ((IEnumerable<FuelPID>)this.All).GetEnumerator();

    IEnumerator IEnumerable.GetEnumerator() => this.GetEnumerator();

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
        // A new array on every read.
        get => new FuelPID[] { this.instantFuelEconomy, this.totalFuelEconomy, this.fuelRate, this.instantCO2Rate, this.totalCO2, this.co2Flow };
    }

    #endregion
    #endregion
}
