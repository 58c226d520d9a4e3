/*
 * Defines a PID answered by the adapter itself. Its unique id is "AdapterPID" followed by the
 * name, so two adapter PIDs with one name share an id.
 */
using WelmeBex.OBD2.Parameters.Converters;
using WelmeBex.OBD2.Units;

namespace WelmeBex.OBD2.Parameters;

public class AdapterPID : PID
{
    internal AdapterPID(string name, int number, PIDConverter converter, UpdatePriority priority, UnitCategory unitCategory, UnitedBounds bounds)
        : base(name, number, true, converter, priority, unitCategory, bounds, new UniqueId(nameof(AdapterPID) + name))
    {
    }

    public override string ShortDescription => this.Name;

    public override PIDType PIDType => PIDType.Adapter;
}
