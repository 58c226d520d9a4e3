namespace WelmeBex.OBD2.Parameters;

/// <summary>
/// PID of the system category, such as refresh rate; its short description is its name.
/// </summary>
public class SystemPID : PID
{
    public override string ShortDescription => this.Name;

    public override string Description { get; protected set; }

    public override PIDType PIDType => PIDType.System;
}
