namespace WelmeBex.Mvvm.Core.Primitives
{
	/// <summary>
	/// A list row with a name, its details and an image.
	/// </summary>
	public class NameDetailsRow(string name, string details, string image)
	{
		public string Name { get; } = name;

		public string Details { get; } = details;

		public string Image { get; } = image;
	}
}
