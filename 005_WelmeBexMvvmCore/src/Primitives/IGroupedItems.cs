namespace WelmeBex.Mvvm.Core.Primitives
{
	/// <summary>
	/// A group of a grouped list: its name and its items.
	/// </summary>
	public interface IGroupedItems
	{
		string GroupName { get; }

		IEnumerable<IGroupableItem> Items { get; }

		/// <summary>
		/// The row shown above the group's items; none by default.
		/// </summary>
		IGroupableItem? GroupedItemsHeader => null;
	}
}
