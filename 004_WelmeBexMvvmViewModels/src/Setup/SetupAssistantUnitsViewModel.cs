namespace WelmeBex.Mvvm.ViewModels.Setup;

public class SetupAssistantUnitsViewModel : NextSequencerViewModel
{
    private readonly ScanTool scanTool;
    private readonly Preferences preferences;
    private readonly IFilePathService filePathService;
    private readonly IDialogService dialogService;
    private ValueSingleOptionItem<UnitSystem> selectedItem;
    private readonly List<ValueSingleOptionItem<UnitSystem>> items;

    private UnitSystem SelectedUnitSystem
    {
        get
        {
            // No selection reads as UnitSystem.None.
            return selectedItem?.Value ?? UnitSystem.None;
        }
    }

    public List<ValueSingleOptionItem<UnitSystem>> Items => items;

    private void HandleItemSelected(SingleOptionItem option)
    {
        void confirmed()
        {
            var selectedValue = ((ValueSingleOptionItem<UnitSystem>)option).Value;

            // A None option is ignored, and the current selection is kept.
            if (selectedValue == UnitSystem.None)
            {
                return;
            }

            selectedItem = (ValueSingleOptionItem<UnitSystem>)option;

            // The preference is written, and the async unit update started, only when the value
            // actually changes. PIDs are reloaded every time.
            if (preferences.PreferredUnitSystem != SelectedUnitSystem)
            {
                preferences.PreferredUnitSystem = SelectedUnitSystem;

                _ = scanTool.ApplyPreferredUnitSystemIfAddedAsync();
            }

            scanTool.ReloadPids();
        }

        var item = (ValueSingleOptionItem<UnitSystem>)option;

        // Metric asks for confirmation unless its display name equals the units title; all other
        // choices apply at once.
        if (item.Value == UnitSystem.Metric && UnitSystem.Metric.GetDisplayName() != SetupAssistantString.UnitsBelowSetupTitle)
        {
            // The confirmation is started without awaiting it, so this method returns before the
            // user answers.
            _ = dialogService.ShowConfirmationAsync(okConfirmed: confirmed, cancelConfirmed: revertSelection);
        }
        else
        {
            confirmed();
        }
    }

    private void revertSelection()
    {
        // On cancel, the first non-Metric item becomes selected. This throws if Items holds no
        // other option.
        selectedItem = Items.First(a => a.Value != UnitSystem.Metric);
    }
}
