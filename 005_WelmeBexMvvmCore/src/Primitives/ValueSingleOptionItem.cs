namespace WelmeBex.Mvvm.Core.Primitives
{
	/// <summary>
	/// An option of a single-option selector that stands for a typed value.
	/// </summary>
	public class ValueSingleOptionItem<T> : SingleOptionItem
	{
		public ValueSingleOptionItem()
		{
		}

		public ValueSingleOptionItem(string name, T value)
			: base(name, value!)
			=> Value = value;

		public ValueSingleOptionItem(T value, string name, string details)
			: this(name, value)
			=> Details = details;

		public ValueSingleOptionItem(T value)
			: this(value?.ToString() ?? string.Empty, value)
		{
		}

		public T Value { get; set; } = default!;
	}
}
