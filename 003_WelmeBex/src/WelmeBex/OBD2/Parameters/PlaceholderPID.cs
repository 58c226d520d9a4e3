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

    public override string ShortDescription => this.shortDescription;

    public override string Description { get => this.description; protected set => this.description = value; }

    public string Manufacturer => this.manufacturer;

    public override PIDType PIDType => this.pidType;
}
