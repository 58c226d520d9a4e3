/*
 * Base for pages that list settings categories. A derived page fills Categories and then calls
 * InitializeComponent, which turns each entry into a SettingsCategoryView in a scrolling column.
 * Category<TPage> builds an entry that pushes a page type through NavigationService.
 */
using WelmeBex.AppCore.Services;
using WelmeBex.Mvvm.ViewModels.Settings;

namespace OBDFusion.Pages.Settings;

public abstract class SettingsCategoryPage : ContentPage
{
    protected INavigationService NavigationService { get; set; }

    protected IErrorService ErrorService { get; set; }

    /// <summary>
    /// The categories the page lists, each opening its page.
    /// </summary>
    protected List<SettingsCategoryViewModel> Categories { get; } = [];

    /// <summary>
    /// Reads Categories once, so entries added after this call do not appear.
    /// </summary>
    protected void InitializeComponent()
    {
        var layout = new VerticalStackLayout();
        foreach (var category in Categories)
            layout.Add(new SettingsCategoryView(category));
        Content = new ScrollView { Content = layout };
    }

    /// <summary>
    /// Leaves both services unset, so a derived page must assign them itself before it uses
    /// Category&lt;TPage&gt;.
    /// </summary>
    protected SettingsCategoryPage()
    {
    }

    protected SettingsCategoryPage(INavigationService navigationService, IErrorService errorService)
    {
        NavigationService = navigationService;
        ErrorService = errorService;
    }

    protected SettingsCategoryPage(string title, INavigationService navigationService, string parentTitle, string parentRoute, IErrorService errorService)
        : this(navigationService, errorService)
    {
        Title = title;
    }

    /// <summary>
    /// A category that opens the page of the type.
    /// </summary>
    protected SettingsCategoryViewModel Category<TPage>(string name) where TPage : Page =>
        new(ErrorService) { Name = name, IsNavigation = true, OnSelectedAsync = () => NavigationService.PushAsync(typeof(TPage)) };
}
