using WelmeBex.Mvvm.Core.ViewModels;

namespace WelmeBex.Mvvm.Core.Primitives
{
	/// <summary>
	/// One option of a multiple-option selector, selected or not.
	/// </summary>
	public class MultipleOptionItem : ObservableViewModel
	{
		private bool isSelected;

		public string Name { get; set; } = string.Empty;

		public bool IsSelected
		{
			get => isSelected;
			set => SetProperty(ref isSelected, value);
		}
	}
}
