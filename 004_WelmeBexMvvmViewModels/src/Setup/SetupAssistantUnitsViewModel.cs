using CommunityToolkit.Mvvm.Input;
using WelmeBex.AppCore.Services;
using WelmeBex.Mvvm.Core.Primitives;
using WelmeBex.OBD2;
using WelmeBex.OBD2.Units;
using WelmeBex.Resources;
using WelmeBex.Utilities;
using WelmeBex.Utilities.Services;
using WelmeBex.Utilities.Settings;

namespace WelmeBex.Mvvm.ViewModels.Setup;

public partial class SetupAssistantUnitsViewModel : NextSequencerViewModel
{
    private readonly ScanTool scanTool;
    private readonly Preferences preferences;
    private readonly IFilePathService filePathService;
    private readonly IDialogService dialogService;
    private ValueSingleOptionItem<UnitSystem> selectedItem;
    private readonly List<ValueSingleOptionItem<UnitSystem>> items;

    /// <summary>
    /// Offers the metric and English units, the one in the preferences selected.
    /// </summary>
    public SetupAssistantUnitsViewModel(ScanTool scanTool, Preferences preferences, IFilePathService filePathService, IDialogService dialogService,
        IMainThreadService mainThreadService, IErrorService errorService)
        : base(mainThreadService, errorService)
    {
        this.scanTool = scanTool;
        this.preferences = preferences;
        this.filePathService = filePathService;
        this.dialogService = dialogService;
        items = [.. new[] { UnitSystem.Metric, UnitSystem.English }.Select(unitSystem => new ValueSingleOptionItem<UnitSystem>(unitSystem.Description, unitSystem))];
        selectedItem = items.First(item => item.Value == preferences.UnitSystem);
    }

    public ValueSingleOptionItem<UnitSystem> SelectedItem => selectedItem;

    private UnitSystem SelectedUnitSystem
    {
        get
        {
            // No selection reads as null.
            return selectedItem?.Value;
        }
    }

    public List<ValueSingleOptionItem<UnitSystem>> Items => items;

    [RelayCommand]
    private void HandleItemSelected(SingleOptionItem option)
    {
        void confirmed()
        {
            var selectedValue = ((ValueSingleOptionItem<UnitSystem>)option).Value;

            // A null option is ignored, and the current selection is kept.
            if (selectedValue == null)
            {
                return;
            }

            selectedItem = (ValueSingleOptionItem<UnitSystem>)option;

            // The preference is written only when the value actually changes; the choice replaces
            // custom units, as the Units page's does, so their file goes.
            if (preferences.UnitSystem != SelectedUnitSystem)
            {
                preferences.UnitSystem = SelectedUnitSystem;
            }

            scanTool.Units.UnitSystem = SelectedUnitSystem;
            File.Delete(filePathService.UnitSystemConfigurationFilePath);

            OnPropertyChanged(nameof(SelectedItem));
        }

        var item = (ValueSingleOptionItem<UnitSystem>)option;

        // Metric asks for confirmation; all other choices apply at once.
        if (item.Value == UnitSystem.Metric)
        {
            // The confirmation is started without awaiting it, so this method returns before the
            // user answers.
            _ = dialogService.DisplayOKCancelAlert(item.Name, SetupAssistantMessages.UnitsMetricConfirmation)
                .ContinueWith(answer => mainThreadService.BeginInvokeOnMainThread(answer.Result ? confirmed : revertSelection));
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
        OnPropertyChanged(nameof(SelectedItem));
    }
}
