namespace WelmeBex.OBD2.Parameters;

using WelmeBex.OBD2.Parameters.Responses;
using WelmeBex.OBD2.Units;

/// <summary>
/// Base for PIDs derived from other PIDs' responses rather than read directly from the vehicle.
/// </summary>
public abstract partial class CalculatedPID : PID
{
    /// <summary>
    /// Named by the text the app shows for it; its id is its type name after "CalculatedPID".
    /// </summary>
    protected CalculatedPID(string name, UnitCategory unitCategory, UnitedBounds bounds)
        : base(name, 0, true, UpdatePriority.Unknown, unitCategory, bounds, null)
    {
        this.UniqueId = new UniqueId(nameof(CalculatedPID) + this.GetType());
        this.Description = name;
    }

    /// <summary>
    /// Starts the calculated PIDs with the scan tool and settings that a provider hands in.
    /// </summary>
    public static void Initialize(ICalculatedPIDDataProvider dataProvider)
    {
        DataProvider = dataProvider;
        Initialize(dataProvider.ScanTool, dataProvider.Settings);
    }

    /// <summary>
    /// Whether the app offers this PID for logging.
    /// </summary>
    public bool IsSupported { get; internal set; }

    /// <summary>
    /// Takes a response of one of the required PIDs; gives this PID's value once it can be worked
    /// out, else null.
    /// </summary>
    public PIDResponse AddPIDResponse(PIDResponse pidResponse)
    {
        CheckInitialized();
        CheckConnectionId();
        PIDResponse response = this.AddPIDResponseCore(pidResponse);
        if (response != null)
        {
            response.UnitSystem = pidResponse.UnitSystem;
        }
        return response;
    }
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
