using WelmeBex.OBD2.Units;
namespace WelmeBex.OBD2.Parameters;

/// <summary>
/// PID of the GPS category: a coordinate, in degrees, of the device's location, which the app
/// reads from its location service rather than from the vehicle.
/// </summary>
public class GpsPID : PID
{
    internal GpsPID(string name)
        : base(name, 0, true, UpdatePriority.Unknown, UnitCategory.None, null, new UniqueId(nameof(GpsPID) + name))
    {
        this.Description = name;
    }

    public override string ShortDescription => this.Name;

    /// <summary>
    /// Degrees to a tenth of a metre or so.
    /// </summary>
    public override int NumberOfDecimalPlaces => 6;

    public override PIDType PIDType => PIDType.Gps;
}
