namespace WelmeBex.Enhanced.Ford.Tables;

/// <summary>
/// Describe a parameter that can be requested from a module.
/// </summary>
internal interface IParameter
{
	/// <summary>
	/// Mode and Address together select the value to request from a module.
	/// </summary>
	byte Mode { get; }
	ushort Address { get; }
	string Name { get; }
	string Description { get; }
	string UniqueId { get; }
}
