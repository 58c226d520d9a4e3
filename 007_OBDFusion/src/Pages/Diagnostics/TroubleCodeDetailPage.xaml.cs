#pragma warning disable MAUIG2030
using WelmeBex.AppCore.Services;
using WelmeBex.Maui;
using WelmeBex.Mvvm.Core.Primitives;

namespace OBDFusion.Pages.Diagnostics;

/// <summary>
/// A content page for displaying the details of a trouble code from a vehicle.
/// </summary>
public partial class TroubleCodeDetailPage : ContentPage
{
	/// <summary>
	/// Initializes a new instance of the <see cref="TroubleCodeDetailPage"/> class.
	/// </summary>
	/// <param name="troubleCodeModel">The model of the trouble code shown on this page.</param>
	public TroubleCodeDetailPage(TroubleCodeModel troubleCodeModel, IErrorService errorService)
	{
		// The model is bound before the XAML is loaded, so bindings resolve against this model
		// from the start.
		BindingContext = troubleCodeModel;

		InitializeComponent();
	}

	private void OnlineLookupButton_OnClicked(object sender, EventArgs e)
	{
		// BindingContext may have been replaced by a different type after construction; in that
		// case the lookup does nothing.
		if (BindingContext is TroubleCodeModel code)
		{
			// The trouble code is inserted into the URL as it stands, so it must already be in the
			// form the lookup site expects.
			openUrl($"https://www.carcaredoctor.com/obd-code-{code.Code}.php");
		}
	}

	/// <summary>
	/// Opens the page in the browser through the dialog service.
	/// </summary>
	private static async void openUrl(string url)
		=> await ServiceHelper.GetRequiredService<IDialogService>().OpenBrowserAsync(new Uri(url));
}
