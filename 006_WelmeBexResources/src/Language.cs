/*
 * Holds the dashboard management texts as static properties of a static class, each returning a
 * fixed English literal.
 */
namespace WelmeBex.Resources;

/// <summary>
/// The texts of the dashboard management screen.
/// </summary>
public static class Language
{
    public static string Dashboard_TabName => "Dashboard";

    public static string Dashboard_Copy => "Copy";

    public static string Dashboard_Unlink => "Unlink";

    public static string Dashboard_AddNew_Dialog_Title => "Add Dashboard";

    /// <summary>
    /// The add dialog's description is a question whose two answers are the UseTemplate and
    /// BlankDashboard texts.
    /// </summary>
    public static string Dashboard_AddNew_Dialog_Description => "How should the new dashboard start?";

    public static string Dashboard_AddNew_Dialog_UseTemplate => "Use Template";

    public static string Dashboard_AddNew_Dialog_BlankDashboard => "Blank Dashboard";
}
