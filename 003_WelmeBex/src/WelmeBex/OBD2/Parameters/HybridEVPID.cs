namespace WelmeBex.OBD2.Parameters;

/// <summary>
/// PID of the hybrid and EV category; its short description is its name.
/// </summary>
public class HybridEVPID : PID
{
    public override string ShortDescription => this.Name;

    public override string Description { get; protected set; }

    public override PIDType PIDType => PIDType.HybridEV;
}
