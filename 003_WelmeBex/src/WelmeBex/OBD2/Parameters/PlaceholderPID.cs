namespace WelmeBex.OBD2.Parameters;

/// <summary>
/// Stands in for a PID whose real definition cannot be loaded; the type is kept as given.
/// </summary>
public class PlaceholderPID : PID
{
    private string description;
    private readonly string shortDescription;
    private readonly string manufacturer;
    private readonly PIDType pidType;

    public override string ShortDescription => this.shortDescription;

    public override string Description { get => this.description; protected set => this.description = value; }

    public string Manufacturer => this.manufacturer;

    public override PIDType PIDType => this.pidType;
}
