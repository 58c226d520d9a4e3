/*
 * Appearance settings menu with two category entries, Layout and Navigation, each tied to its own
 * page type.
 */
using WelmeBex.AppCore.Services;

namespace OBDFusion.Pages.Settings.Appearance;

public class
AppearancePage : SettingsCategoryPage
{
	public
	AppearancePage(INavigationService navigationService, IErrorService errorService)
		: base(navigationService, errorService)
	{
        Title = "Appearance";
        Categories.Add(Category<LayoutAppearancePage>("Layout"));
        Categories.Add(Category<NavigationAppearancePage>("Navigation"));
        InitializeComponent();
        return;

	}
}
