namespace WelmeBex.OBD2.Parameters;

/// <summary>
/// PID of the adapter category; its short description is simply its name.
/// </summary>
public class AdapterPID : PID
{
    public override string ShortDescription => this.Name;

    public override PIDType PIDType => PIDType.Adapter;
}
