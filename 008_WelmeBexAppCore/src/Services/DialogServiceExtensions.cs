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
