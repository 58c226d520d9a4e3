using System.ComponentModel;
using System.Reflection;

namespace WelmeBex.Mvvm.Core.Primitives
{
	/// <summary>
	/// An option that stands for an enum value, named by the value's description, and that may be
	/// marked selected.
	/// </summary>
	public class EnumSingleOptionItem<T> : ValueSingleOptionItem<T> where T : struct, Enum
	{
		public EnumSingleOptionItem(T value)
			: base(typeof(T).GetField(value.ToString())?.GetCustomAttribute<DescriptionAttribute>()?.Description ?? value.ToString(), value)
		{
		}

		public bool IsSelected { get; set; }
	}
}
