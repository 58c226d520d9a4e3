/*
 * Defines a computed hybrid/electric vehicle PID. Its description is its name, and its unique id
 * is "HybridEVPID" followed by the name.
 */
using WelmeBex.OBD2.Units;
namespace WelmeBex.OBD2.Parameters;

public class HybridEVPID : PID
{
    internal HybridEVPID(string name, int number, UnitCategory unitCategory)
        : base(name, number, true, UpdatePriority.Unknown, unitCategory, null, new UniqueId(nameof(HybridEVPID) + name))
    {
        this.Description = name;
    }

    public override string ShortDescription => this.Name;

    public override string Description { get; protected set; }

    public override PIDType PIDType => PIDType.HybridEV;
}
