namespace WelmeBex.OBD2.TroubleCodes;

using System.Reflection;

/// <summary>
/// Engine components which a trouble code can be associated with.
/// </summary>
[Obfuscation(Exclude = false, ApplyToMembers = false)]
public enum PowerTrainCodeComponent
{
	/// <summary>
	/// Order matters: callers may rely on each member's ordinal value, so insert new members only
	/// at the end.
	/// </summary>
	AirAndFuelMetering,
	IgnitionSystem,
	AdditionalEmissionControl,
	SpeedAndIdleRegulation,
	ComputerOutputCircuit,
	Transmission,
	ControlModules
}
