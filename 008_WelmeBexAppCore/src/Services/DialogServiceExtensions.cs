using WelmeBex.AppCore.Primitives;
using WelmeBex.Mvvm.Core.Primitives;

namespace WelmeBex.AppCore.Services;

public static class DialogServiceExtensions
{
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
