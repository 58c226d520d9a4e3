using WelmeBex.Mvvm.Core.Primitives;

namespace WelmeBex.Mvvm.ViewModels.Setup;

public class SetupAssistantDashboardViewModel : NextSequencerViewModel
{
    private ValueSingleOptionItem<bool> selectedItem;
    private readonly Preferences preferences;
    private readonly IDialogService dialogService;
    private readonly List<ValueSingleOptionItem<bool>> items;

    public List<ValueSingleOptionItem<bool>> Items => items;

    /// <summary>
    /// The cast fails for options that are not ValueSingleOptionItem&lt;bool&gt;.
    /// </summary>
    private void HandleItemSelected(SingleOptionItem option)
    {
        selectedItem = (ValueSingleOptionItem<bool>)option;
    }
}
