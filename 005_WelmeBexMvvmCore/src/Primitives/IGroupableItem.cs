namespace WelmeBex.Mvvm.Core.Primitives
{
	/// <summary>
	/// An item of a grouped list; its group name places it in its group.
	/// </summary>
	public interface IGroupableItem
	{
		string GroupName { get; }
	}
}
