using WelmeBex.AppCore.Primitives;
using WelmeBex.AppCore.Services;

namespace WelmeBex.AppCore;

/// <summary>
/// Builder for action sheets.
/// </summary>
public class ActionSheetBuilder
{
    /// <summary>
    /// The list of menu option names.
    /// </summary>
    private readonly List<string> menuOptionNames;

    /// <summary>
    /// The list of menu option actions.
    /// </summary>
    private readonly List<Func<Task>> menuOptionActions;

    /// <summary>
    /// Initializes a new instance of the ActionSheetBuilder class.
    /// </summary>
    public ActionSheetBuilder()
    {
        // The two lists are parallel: the name at an index pairs with the action at the same
        // index, so any code that adds an option must append to both together.
        this.menuOptionNames = [];
        this.menuOptionActions = [];
    }

    /// <summary>
    /// Asynchronously shows the action sheet.
    /// </summary>
    /// <param name="dialogService">The dialog service used to show the action sheet.</param>
    /// <param name="title">The title of the action sheet.</param>
    /// <returns>The task representing the result of the operation.</returns>
    public async Task ShowAsync(IDialogService dialogService, string title)
    {
        var result = await dialogService.DisplayActionSheet(
            title,
            "Cancel",
            null,
            [.. this.menuOptionNames]);
        // A cancelled sheet runs no action; only a chosen option reaches the lookup below.
        if (!result.SelectedCancel)
        {
            // The match is ordinal and takes the first hit, so two options with the same name
            // always run the earlier action.
            int selectedIndex = Array.FindIndex(
                [.. this.menuOptionNames],
                s => string.Equals(s, result.SelectedValue, StringComparison.Ordinal));
            await this.menuOptionActions[selectedIndex]();
        }
    }

    /// <summary>
    /// Asynchronously shows the action sheet with a destruction option.
    /// </summary>
    /// <param name="dialogService">The dialog service used to show the action sheet.</param>
    /// <param name="title">The title of the action sheet.</param>
    /// <param name="destructionName">The name of the destruction option.</param>
    /// <param name="destructionHandler">The handler to execute for the destruction option.</param>
    /// <returns>The task representing the result of the operation.</returns>
    public async Task ShowAsync(
        IDialogService dialogService,
        string title,
        string destructionName,
        Func<Task> destructionHandler)
    {
        var result = await dialogService.DisplayActionSheet(
            title,
            "Cancel",
            destructionName,
            [.. this.menuOptionNames]);

        if (!result.SelectedCancel)
        {
            // The destruction option is tested before the option list, so an option named the same
            // as it is never reached.
            if (string.Equals(result.SelectedValue, destructionName, StringComparison.Ordinal))
            {
                await destructionHandler();
                return;
            }

            int selectedIndex = Array.FindIndex(
                [.. this.menuOptionNames],
                s => string.Equals(s, result.SelectedValue, StringComparison.Ordinal));
            await this.menuOptionActions[selectedIndex]();
        }
    }
}
