/*
 * Defines built-in adapter PIDs. Each one uses its name both as its unique id and as its short
 * description, and reports the Adapter PID type.
 */
using WelmeBex.OBD2.Parameters;
using WelmeBex.OBD2.Units;

namespace WelmeBex.OBD2
{
	/// <summary>
	/// Auxiliary PID (i.e. a built-in user PID) class.
	/// </summary>
	public class AuxiliaryPID : PID
	{
		internal AuxiliaryPID(string name, int number, UpdatePriority priority, UnitCategory unitCategory, UnitedBounds bounds)
			: base(name, number, true, priority, unitCategory, bounds, new Parameters.UniqueId(name))
		{
		}

		public override string ShortDescription => this.Name;

		public override Parameters.PIDType PIDType => Parameters.PIDType.Adapter;
	}
}
