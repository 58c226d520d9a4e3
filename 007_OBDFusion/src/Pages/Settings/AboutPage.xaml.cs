/*
 * Builds the About settings screen as three selectable rows: an information subpage, the terms of
 * use and the help pages. The last two have no page type; selecting them runs OnSelectedAsync,
 * which hands off to the navigation service.
 */
using WelmeBex.AppCore.Services;
using WelmeBex.Resources.General;

namespace OBDFusion.Pages.Settings;

public class AboutPage : SettingsCategoryPage
{
    #region Constructors

    public AboutPage(INavigationService navigationService, IErrorService errorService)
        : base("About", navigationService, "Settings", "Pages/Settings/SettingsPage",
            errorService)
    {
        BuildPage();
    }

    #endregion

    /// <summary>
    /// The app's information, its terms of use and its help.
    /// </summary>
    private void BuildPage()
    {
        Categories.Add(Category<InformationPage>("Information"));
        Categories.Add(new(ErrorService) { Name = "Terms of Use", IsNavigation = true, OnSelectedAsync = () => NavigationService.View.OpenTermsOfUseAsync(false) });
        Categories.Add(new(ErrorService) { Name = Strings.HelpText, IsNavigation = true, OnSelectedAsync = () => NavigationService.Help.OpenHelpCategoryPageAsync() });
        InitializeComponent();
    }
}
