namespace OBDFusion.Pages.Settings;

/// <summary>
/// Tells the units page when a unit row shows its selector and when the selector is done.
/// </summary>
public static class UnitPreference
{
    public static event EventHandler? BeforeDisplayingSelectorPage;

    public static event EventHandler? AfterDisplayingSelectorPage;

    internal static void RaiseBeforeDisplayingSelectorPage(object sender) => BeforeDisplayingSelectorPage?.Invoke(sender, EventArgs.Empty);

    internal static void RaiseAfterDisplayingSelectorPage(object sender) => AfterDisplayingSelectorPage?.Invoke(sender, EventArgs.Empty);
}
