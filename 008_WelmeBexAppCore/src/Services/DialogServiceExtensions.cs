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
/// A message with one or two choices, and a toast.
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
}
