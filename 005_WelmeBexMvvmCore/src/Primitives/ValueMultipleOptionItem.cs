namespace WelmeBex.Mvvm.Core.Primitives
{
	/// <summary>
	/// An option that holds the value it offers, named as the value names itself.
	/// </summary>
	public class ValueMultipleOptionItem<T>(T value) : MultipleOptionItem(value?.ToString() ?? string.Empty, null)
	{
		public T Value => value;
	}
}
