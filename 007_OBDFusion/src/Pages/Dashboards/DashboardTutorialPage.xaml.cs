/*
 * Dashboard tutorial page that binds its XAML to itself and holds the preferences it is given.
 */
using WelmeBex.AppCore.Services;
using WelmeBex.Utilities.Settings;

namespace OBDFusion.Pages.Dashboards;

public partial class DashboardTutorialPage : ContentPage
{
	private readonly WelmeBex.Utilities.Settings.Preferences preferences;

	public DashboardTutorialPage(WelmeBex.Utilities.Settings.Preferences preferences, IErrorService errorService)
	{
		this.preferences = preferences;
		BindingContext = this;
		InitializeComponent();
	}
}
