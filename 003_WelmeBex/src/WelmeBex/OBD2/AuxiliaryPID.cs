namespace WelmeBex.OBD2
{
	/// <summary>
	/// Auxiliary PID (i.e. a built-in user PID) class.
	/// </summary>
	public class AuxiliaryPID : PID
	{
		public override string ShortDescription { get; }
		public override PIDType PIDType { get; }
	}
}
