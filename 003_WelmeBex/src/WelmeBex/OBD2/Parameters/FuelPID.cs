namespace WelmeBex.OBD2.Parameters;

/// <summary>
/// Fuel-economy and CO2 PID; its display type decides how it is presented.
/// </summary>
public class FuelPID : PID
{
    #region Fields

    private readonly FuelDisplayType fuelDisplayType;

    #endregion

    #region Properties

    #region Public

    public FuelDisplayType FuelDisplayType => this.fuelDisplayType;

    public override string ShortDescription => this.Name;

    public override string Description { get; protected set; }

    public override PIDType PIDType => PIDType.Fuel;

    #endregion

    #endregion
}
