namespace WelmeBex.Mvvm.Core.Primitives
{
	/// <summary>
	/// An option of a multiple-option selector that stands for a typed value.
	/// </summary>
	public class ValueMultipleOptionItem<T> : MultipleOptionItem
	{
		public ValueMultipleOptionItem(T value)
			: base(value?.ToString() ?? string.Empty, value?.ToString() ?? string.Empty)
			=> Value = value;

		public T Value { get; set; }
	}
}
