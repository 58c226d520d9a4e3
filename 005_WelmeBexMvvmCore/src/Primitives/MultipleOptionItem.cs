using WelmeBex.Mvvm.Core.ViewModels;

namespace WelmeBex.Mvvm.Core.Primitives
{
	/// <summary>
	/// One option of a multiple-option selector, selected or not.
	/// </summary>
	public class MultipleOptionItem : ObservableViewModel
	{
		private bool isSelected;

		public MultipleOptionItem()
		{
		}

		public MultipleOptionItem(string name, string label, bool IsDefaultSelected = false)
		{
			Name = name;
			Label = label;
			isSelected = IsDefaultSelected;
		}

		/// <summary>
		/// The text shown for the option; its name when none is given.
		/// </summary>
		public string Label { get; set; }

		public string Name { get; set; } = string.Empty;

		public bool IsSelected
		{
			get => isSelected;
			set => SetProperty(ref isSelected, value);
		}
	}
}
