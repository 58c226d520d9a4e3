/*
 * Defines a PID for values the app reports about itself. Its description is its name, and its
 * unique id is "SystemPID" followed by the name.
 */
using WelmeBex.OBD2.Units;
namespace WelmeBex.OBD2.Parameters;

public class SystemPID : PID
{
    internal SystemPID(string name, int number, UnitCategory unitCategory, UnitedBounds bounds)
        : base(name, number, true, UpdatePriority.Unknown, unitCategory, bounds, new UniqueId(nameof(SystemPID) + name))
    {
        this.Description = name;
    }

    public override string ShortDescription => this.Name;

    public override string Description { get; protected set; }

    public override PIDType PIDType => PIDType.System;
}
