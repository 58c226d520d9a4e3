namespace WelmeBex.Mvvm.Core.Primitives
{
	/// <summary>
	/// A titled group of rows, shown as one section of a grouped list.
	/// </summary>
	public class NameDetailsImageGroup : List<NameDetailsImageRow>
	{
		public NameDetailsImageGroup()
		{
		}

		public NameDetailsImageGroup(string name, IEnumerable<NameDetailsImageRow> rows)
			: base(rows)
			=> Name = name;

		public string Name { get; set; } = string.Empty;
	}

	/// <summary>
	/// A view model whose items are grouped rows.
	/// </summary>
	public interface INameDetailsImageGroupedViewModel
	{
		List<NameDetailsImageGroup> Items { get; }
	}
}
