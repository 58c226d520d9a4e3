using WelmeBex.Mvvm.Core.ViewModels;

namespace WelmeBex.Mvvm.Core.Primitives
{
	/// <summary>
	/// A list row with a name, details text and an image.
	/// </summary>
	public class NameDetailsImageRow : ObservableViewModel
	{
		private string name = string.Empty;
		private string details = string.Empty;

		public string Name
		{
			get => name;
			set => SetProperty(ref name, value);
		}

		public string Details
		{
			get => details;
			set => SetProperty(ref details, value);
		}
	}
}
