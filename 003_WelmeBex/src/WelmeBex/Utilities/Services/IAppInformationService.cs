using WelmeBex.Mvvm.Dialogs;
using WelmeBex.Utilities.OBD2;

namespace WelmeBex.Utilities.Services;

/// <summary>
/// What the running application tells about itself.
/// </summary>
public interface IAppInformationService
{
    string AppName { get; }

    string Version { get; }

    string PackageName { get; }

    /// <summary>
    /// The platform the app runs on.
    /// </summary>
    string PlatformName { get; }

    /// <summary>
    /// The maker of the app.
    /// </summary>
    string Company { get; }

    /// <summary>
    /// The platform's build number of the app.
    /// </summary>
    string MAUIBuild { get; }

    string Copyright { get; }

    Version AppVersion { get; }

    /// <summary>
    /// True while a dialog is shown.
    /// </summary>
    bool IsUserInterfaceBusy { get; }

    Task DisplayErrorAsync(string message, string? reason);

    /// <summary>
    /// Asks a yes or no question; true for yes.
    /// </summary>
    Task<bool> PromptYesNoAsync(string caption, string? prompt = null);

    /// <summary>
    /// Asks a yes or no question under a title, the caption above the prompt; true for yes. A
    /// prompt put aside answers no, the default here.
    /// </summary>
    Task<bool> PromptYesNoAsync(string caption, string? prompt, string title, bool defaultResult) =>
        PromptYesNoAsync(title, $"{caption}\n{prompt}");

    /// <summary>
    /// Tells the user something, until it is read.
    /// </summary>
    Task DisplayInformationAsync(string message);

    /// <summary>
    /// The toolbox image, shown where a list has nothing else to show.
    /// </summary>
    string ToolboxImageUri => "Toolbox32.png";

    /// <summary>
    /// Shows the diagnostic report that the view holds; null when it is closed without a choice.
    /// </summary>
    Task<DialogResult?> DisplayDiagnosticReportAsync(IDiagnosticReportView view);

    /// <summary>
    /// Lets the user pick one of the options; null when none is picked.
    /// </summary>
    Task<T?> PromptEnumerableValuePickerAsync<T>(string prompt, IEnumerable<T> options) where T : class;

    /// <summary>
    /// Shares a document with the subject and title given.
    /// </summary>
    Task ShareAsHtmlAsync(string subject, string title, string image, byte[] content, object? criteria, bool waitCursor);
}
