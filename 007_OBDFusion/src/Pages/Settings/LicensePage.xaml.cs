namespace OBDFusion.Pages.Settings;

/// <summary>
/// The licence agreement: agreeing runs Accepted; not agreeing closes the app. Read only (no
/// agree buttons), it is the terms of use.
/// </summary>
public partial class LicensePage : ContentPage
{
    public LicensePage(bool showAgreeButtons = true)
    {
        InitializeComponent();
        agreeButton.IsVisible = doNotAgreeButton.IsVisible = showAgreeButtons;
    }

    public Action? Accepted { get; set; }

    private async void OnAgreeClicked(object? sender, EventArgs e)
    {
        await Navigation.PopModalAsync();
        Accepted?.Invoke();
    }

    private void OnDoNotAgreeClicked(object? sender, EventArgs e) => Application.Current?.Quit();
}
