namespace OBDFusion.Pages.Settings;

/// <summary>
/// The licence agreement: agreeing runs Accepted; not agreeing closes the app.
/// </summary>
public partial class LicensePage : ContentPage
{
    public LicensePage()
    {
        InitializeComponent();
    }

    public Action? Accepted { get; set; }

    private async void OnAgreeClicked(object? sender, EventArgs e)
    {
        await Navigation.PopModalAsync();
        Accepted?.Invoke();
    }

    private void OnDoNotAgreeClicked(object? sender, EventArgs e) => Application.Current?.Quit();
}
