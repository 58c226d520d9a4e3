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
		private object? mainImageSource;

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

		/// <summary>
		/// The row's image, as the view makes it from the row's image path.
		/// </summary>
		public object? MainImageSource
		{
			get => mainImageSource;
			set => SetProperty(ref mainImageSource, value);
		}
	}
}
