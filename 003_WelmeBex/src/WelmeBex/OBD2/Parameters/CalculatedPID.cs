namespace WelmeBex.OBD2.Parameters;

using WelmeBex.OBD2.Parameters.Responses;

/// <summary>
/// Base for PIDs derived from other PIDs' responses rather than read directly from the vehicle.
/// </summary>
public abstract class CalculatedPID : PID
{
    /// <summary>
    /// Static, so every calculated PID shares one provider.
    /// </summary>
    private static ICalculatedPIDDataProvider dataProvider;
    /// <summary>
    /// Used to notice a new connection, so state can be reset.
    /// </summary>
    private int lastConnectionId;

    protected static ICalculatedPIDDataProvider DataProvider { get => dataProvider; private set => dataProvider = value; }

    public override string Description { get; protected set; }

    public override string ShortDescription => this.Name;

    public override PIDType PIDType => PIDType.Calculated;

    protected abstract void Reset();
    /// <summary>
    /// PIDs that must be logged for this value to be computed.
    /// </summary>
    public abstract PID[] GetRequiredPIDs();
    protected abstract PIDResponse AddPIDResponseCore(PIDResponse p0);
}
