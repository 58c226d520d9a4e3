/*
 * Fixed texts for the alert screens, grouped in nested classes by the screen or label set that
 * uses them.
 */
namespace WelmeBex.Mvvm.ViewModels.Settings.Alerts;

/// <summary>
/// The texts of the alert screens.
/// </summary>
internal static class Strings
{
    internal static class AlertsConfigurationViewModel
    {
        public static string Title_DeleteAlert => "Delete Alert";

        /// <summary>
        /// String formatting fills {0}; the text has no other placeholder.
        /// </summary>
        public static string Prompt_DeleteAlert => "Delete the alert on {0}?";
    }

    internal static class Label
    {
        public static string Default_Cancel => "Cancel";

        public static string Default_OK => "OK";
    }
}
