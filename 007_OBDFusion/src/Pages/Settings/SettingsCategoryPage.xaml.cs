namespace OBDFusion.Pages.Settings;

public abstract class SettingsCategoryPage : ContentPage
{
    /// <summary>
    /// Protected, so only derived pages such as HelpPage call it, from their own constructors.
    /// </summary>
    protected void InitializeComponent()
    {
    }

    protected SettingsCategoryPage()
    {
    }
}
