using WelmeBex.OBD2.Units;
namespace WelmeBex.OBD2.Parameters;

/// <summary>
/// Fuel-economy and CO2 PID; its display type decides how it is presented.
/// </summary>
public class FuelPID : PID
{
    #region Fields

    private readonly FuelDisplayType fuelDisplayType;

    #endregion

    /// <summary>
    /// Named by the display type's description; its id is the display type's name after
    /// "FuelPID", which the fuel PID loader reads back.
    /// </summary>
    internal FuelPID(FuelDisplayType fuelDisplayType, int number, UnitCategory unitCategory)
        : base(Utilities.GetDescription(fuelDisplayType), number, true, UpdatePriority.Unknown, unitCategory, null, new UniqueId(nameof(FuelPID) + fuelDisplayType))
    {
        this.fuelDisplayType = fuelDisplayType;
        this.Description = this.Name;
    }

    #region Properties

    #region Public

    public FuelDisplayType FuelDisplayType => this.fuelDisplayType;

    public override string ShortDescription => this.Name;

    public override string Description { get; protected set; }

    public override PIDType PIDType => PIDType.Fuel;

    #endregion

    #endregion
}
