using Microsoft.Maui.ApplicationModel;
using WelmeBex.AppCore.Services;
using WelmeBex.Mvvm.Core.Primitives;
using WelmeBex.Mvvm.Dialogs;
using WelmeBex.Resources.General;
using WelmeBex.Utilities.OBD2;
using WelmeBex.Utilities.Services;
using WelmeBex.Utilities.Settings;

namespace OBDFusion.Services;

/// <summary>
/// Platform name comes from DeviceInfo, so on this iOS build it is the iOS platform string. Its
/// dialogs are the dialog service's.
/// </summary>
public sealed class AppInformationService(IDialogService dialogService, IDirectoryService directoryService) : MauiAppInformationService
{
    public override string PlatformName
        => DeviceInfo.Current.Platform.ToString();

    public override bool IsUserInterfaceBusy => dialogService.IsPresentingDialog;

    public override Task DisplayErrorAsync(string message, string? reason) =>
        dialogService.DisplayOKAlert(Strings.ErrorText, reason == null ? message : $"{message}\n{reason}");

    public override Task<bool> PromptYesNoAsync(string caption, string? prompt = null) =>
        dialogService.DisplayYesNoAlert(caption, prompt ?? string.Empty);

    public override Task DisplayInformationAsync(string message) =>
        dialogService.DisplayOKAlert(Strings.GeneralInformationText, message);

    /// <summary>
    /// Offers opening the report read, or loading a stored one instead; an error is handed back.
    /// </summary>
    public override async Task<DialogResult?> DisplayDiagnosticReportAsync(IDiagnosticReportView view)
    {
        try
        {
            string choice = await dialogService.DisplayActionSheetAsync(Strings.DiagnosticReportText, null, Strings.CancelText, Strings.OpenText, Strings.LoadText);
            return choice == Strings.OpenText ? new DialogResult { Confirmed = true }
                : choice == Strings.LoadText ? new DialogResult { RefreshContent = true } : null;
        }
        catch (Exception ex)
        {
            return new DialogResult { Exception = ex };
        }
    }

    /// <summary>
    /// Options are listed by name, or by number where they have none.
    /// </summary>
    public override async Task<T?> PromptEnumerableValuePickerAsync<T>(string prompt, IEnumerable<T> options) where T : class
    {
        T[] items = [.. options];
        string[] names = [.. items.Select((option, index) => option is SingleOptionItem { Name.Length: > 0 } item ? item.Name : $"{index + 1}")];
        int chosen = Array.IndexOf(names, await dialogService.DisplayActionSheetAsync(prompt, null, Strings.CancelText, names));
        return chosen < 0 ? null : items[chosen];
    }

    /// <summary>
    /// Writes the document to a file named after the subject and offers it to the platform's share sheet.
    /// </summary>
    public override async Task ShareAsHtmlAsync(string subject, string title, string image, byte[] content, object? criteria, bool waitCursor)
    {
        string file = Path.Combine(directoryService.TempFolder, string.Join("_", subject.Split(Path.GetInvalidFileNameChars())) + ".pdf");
        await File.WriteAllBytesAsync(file, content);
        await dialogService.DisplayFileShareDialog(title, file);
    }
}
