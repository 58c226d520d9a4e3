using WelmeBex.AppCore.Primitives;
using WelmeBex.Mvvm.Core.Primitives;
using WelmeBex.Resources.Strings;

namespace WelmeBex.AppCore.Services;

/// <summary>
/// Which button of a message the user chose.
/// </summary>
public enum ChoiceResult
{
    Affirmative,
    Negative,
    /// <summary>
    /// The third button, of a message that has one.
    /// </summary>
    Neutral,
}

/// <summary>
/// A message and its button, built up before it is shown.
/// </summary>
public record DialogDefinition(string Message, string AffirmativeButtonText);

public class DialogBuilder
{
    private string message = string.Empty;
    private string affirmativeButtonText = WelmeBex.Resources.General.Strings.OKText;

    public void SetMessage(string message) => this.message = message;

    public void SetAffirmativeButtonText(string text) => affirmativeButtonText = text;

    public DialogDefinition Build() => new(message, affirmativeButtonText);
}

/// <summary>
/// A message with one or two choices, a toast, and a choice of one of several options.
/// </summary>
public static class DialogServiceExtensions
{
    /// <summary>
    /// Shows the message with the affirmative button and the negative one (Cancel when none is given).
    /// </summary>
    public static async Task<ChoiceResult> DisplayMessage(this IDialogService dialogService, string message, string affirmative, string negative = null) =>
        await dialogService.DisplayTwoButtonAlert(string.Empty, message, affirmative, negative ?? Localized.Cancel) ? ChoiceResult.Affirmative : ChoiceResult.Negative;

    /// <summary>
    /// Shows the built message with its button, which the user's choice is.
    /// </summary>
    public static async Task<ChoiceResult> DisplayMessage(this IDialogService dialogService, DialogDefinition dialog)
    {
        await dialogService.DisplayAlertAsync(string.Empty, dialog.Message, dialog.AffirmativeButtonText);
        return ChoiceResult.Affirmative;
    }

    /// <summary>
    /// Shows the message with the action's button and Cancel; true when the action was chosen.
    /// </summary>
    public static Task<bool> DisplayDialogWithAction(this IDialogService dialogService, string title, string message, string actionText) =>
        dialogService.DisplayTwoButtonAlert(title, message, actionText, Localized.Cancel);

    /// <summary>
    /// Shows the message as a toast; the icon is not drawn here.
    /// </summary>
    public static Task ShowToast(this IDialogService dialogService, string message, string icon) => dialogService.DisplayToast(message);

    /// <summary>
    /// A choice of one of the options: the item chosen, holding the options and the index chosen;
    /// null when dismissed.
    /// </summary>
    public static async Task<SingleOptionItem> SelectSingleOptionAsync(this IDialogService dialogService, string title, string cancelText, string[] options)
    {
        var items = options.Select((option, index) => new SingleOptionItem(option, index)).ToArray();
        var selected = await dialogService.DisplaySingleOptionSelector(title, items, new SingleOptionSelectorDialogOptions { DisplayCancelButton = true, CancelButtonText = cancelText });
        if (selected != null)
        {
            selected.List = options;
            selected.IndexSelected = (int)selected.Option;
        }

        return selected;
    }
}
