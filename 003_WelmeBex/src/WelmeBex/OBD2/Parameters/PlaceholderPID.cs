namespace WelmeBex.OBD2.Parameters;

/// <summary>
/// Stands in for a PID whose real definition cannot be loaded; the type is kept as given.
/// </summary>
public partial class PlaceholderPID : PID
{
    /// <summary>
    /// Holds the place of a PID of that id and type whose definition cannot be loaded.
    /// </summary>
    public PlaceholderPID(string name, string shortDescription, string description, string manufacturer, string moduleName, PIDType pidType, UniqueId uniqueId)
        : base(name, 0, true, UpdatePriority.Unknown, null, uniqueId)
    {
        this.shortDescription = shortDescription;
        this.description = description;
        this.manufacturer = manufacturer;
        this.ModuleName = moduleName;
        this.pidType = pidType;
    }

    private string description;
    private readonly string shortDescription;
    private readonly string manufacturer;
    private readonly PIDType pidType;

    /// <summary>
    /// Stands in for the manufacturer PID with that id until the manufacturer's data is loaded.
    /// </summary>
    internal PlaceholderPID(UniqueId uniqueId, string manufacturer, PIDType pidType)
        : base(uniqueId.Value, 0, true, UpdatePriority.Medium, Units.UnitCategory.None, null, uniqueId)
    {
        this.shortDescription = uniqueId.Value;
        this.description = uniqueId.Value;
        this.manufacturer = manufacturer;
        this.pidType = pidType;
    }

    public override string ShortDescription => this.shortDescription;

    public override string Description { get => this.description; protected set => this.description = value; }

    public string Manufacturer => this.manufacturer;

    public override PIDType PIDType => this.pidType;
}
