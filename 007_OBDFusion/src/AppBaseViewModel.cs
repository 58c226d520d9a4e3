namespace OBDFusion;

/// <summary>
/// The view model of a shell's flyout, whose selected item a page clears on closing. This app
/// navigates through a FlyoutPage and has no shell.
/// </summary>
public class AppBaseViewModel
{
    public string? SelectedFlyoutItem { get; set; }
}
