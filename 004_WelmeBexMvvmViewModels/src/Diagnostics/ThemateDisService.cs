namespace WelmeBex.Mvvm.ViewModels.Diagnostics;

/// <summary>
/// Texts of the diagnostic report service.
/// </summary>
public static class ThemateDisService
{
    public static class Report
    {
        public static string NotAvailable => "Not available.";
    }
}
