/*
 * Backs the assistant's dashboard yes/no question. It holds the two options and the one the user
 * picked, which starts as yes. A selection only updates SelectedItem and notifies the view;
 * nothing is saved here.
 */
using CommunityToolkit.Mvvm.Input;
using WelmeBex.AppCore.Services;
using WelmeBex.Mvvm.Core.Primitives;
using WelmeBex.Resources.General;
using WelmeBex.Utilities;
using WelmeBex.Utilities.Settings;

namespace WelmeBex.Mvvm.ViewModels.Setup;

public partial class SetupAssistantDashboardViewModel : NextSequencerViewModel
{
    private ValueSingleOptionItem<bool> selectedItem;
    private readonly Preferences preferences;
    private readonly IDialogService dialogService;
    private readonly List<ValueSingleOptionItem<bool>> items;

    /// <summary>
    /// Offers yes and no; yes is selected.
    /// </summary>
    public SetupAssistantDashboardViewModel(Preferences preferences, IDialogService dialogService, IMainThreadService mainThreadService, IErrorService errorService)
        : base(mainThreadService, errorService)
    {
        this.preferences = preferences;
        this.dialogService = dialogService;
        items = [new ValueSingleOptionItem<bool>(Strings.YesText, true), new ValueSingleOptionItem<bool>(Strings.NoText, false)];
        selectedItem = items[0];
    }

    public List<ValueSingleOptionItem<bool>> Items => items;

    public ValueSingleOptionItem<bool> SelectedItem => selectedItem;

    [RelayCommand]
    private void HandleItemSelected(SingleOptionItem option)
    {
        // The cast expects one of Items; an option of any other type throws InvalidCastException.
        selectedItem = (ValueSingleOptionItem<bool>)option;
        // SelectedItem has no setter, so the change is announced by hand.
        OnPropertyChanged(nameof(SelectedItem));
    }
}
