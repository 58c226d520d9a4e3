namespace WelmeBex.OBD2.Parameters;

/// <summary>
/// String key used to load a PID again; its prefix picks the loader.
/// </summary>
public class UniqueId
{
    private readonly string value;

    public string Value => this.value;
}
