using WelmeBex.Mvvm.Core.ViewModels;

namespace WelmeBex.Mvvm.Core.Primitives
{
	/// <summary>
	/// A list row with a name and its value as text, which may be HTML.
	/// </summary>
	public class NameValueRow : ObservableViewModel
	{
		private string valueText = string.Empty;

		public string Name { get; set; } = string.Empty;

		public string ValueText
		{
			get => valueText;
			set => SetProperty(ref valueText, value);
		}

		public bool IsHtml { get; set; }
	}
}
