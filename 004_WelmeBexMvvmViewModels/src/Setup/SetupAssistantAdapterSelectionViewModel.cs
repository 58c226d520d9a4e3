using System.Collections.Generic;
using System.Linq;
using CommunityToolkit.Mvvm.Input;
using WelmeBex.AppCore.Services;
using WelmeBex.Mvvm.Core.Primitives;
using WelmeBex.OBD2;
using WelmeBex.OBD2.Communications;
using WelmeBex.Utilities;
using WelmeBex.Utilities.Settings;

namespace WelmeBex.Mvvm.ViewModels.Setup;

public partial class SetupAssistantAdapterSelectionViewModel : NextSequencerViewModel
{
    #region Fields

    private readonly WelmeBex.Utilities.Settings.Preferences preferences;
    private readonly IDialogService dialogService;
    private EnumSingleOptionItem<InterfaceCommunicationType> selectedItem = default!;
    private readonly List<EnumSingleOptionItem<InterfaceCommunicationType>> items;

    #endregion Fields

    /// <summary>
    /// Offers each kind of adapter, the one in the preferences selected.
    /// </summary>
    public SetupAssistantAdapterSelectionViewModel(WelmeBex.Utilities.Settings.Preferences preferences, IDialogService dialogService, IMainThreadService mainThreadService, IErrorService errorService)
        : base(mainThreadService, errorService)
    {
        this.preferences = preferences;
        this.dialogService = dialogService;
        items = [.. Enum.GetValues<InterfaceCommunicationType>().Select(type => new EnumSingleOptionItem<InterfaceCommunicationType>(type) { IsSelected = type == preferences.InterfaceCommunicationType })];
    }

    #region Properties

    /// <summary>
    /// Takes the first item marked selected; when none is, it returns the enum default, which then
    /// counts as selected.
    /// </summary>
    private InterfaceCommunicationType SelectedInterfaceCommunicationType
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        get => Items.FirstOrDefault(i => i.IsSelected)?.Value ?? default;
    }

    public List<EnumSingleOptionItem<InterfaceCommunicationType>> Items
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        get => items;
    }

    #endregion Properties

    #region Methods

    /// <summary>
    /// The chosen adapter is kept in the preferences, for the connection step.
    /// </summary>
    [RelayCommand]
    private void HandleItemSelected(SingleOptionItem option)
    {
        foreach (var item in Items)
        {
            item.IsSelected = item == option;
        }

        // Marks exactly one item per value as selected, the one equal to the chosen option,
        // so several selected flags collapse to one.
        InterfaceCommunicationType chosenCommType = option is EnumSingleOptionItem<InterfaceCommunicationType> chosen ? chosen.Value : SelectedInterfaceCommunicationType;
        foreach (InterfaceCommunicationType currentCommType in Items.Select(x => x.Value))
        {
            // The chosen value is taken once before the loop, so every pass compares against it.
            Items.First(x => x.Value.Equals(currentCommType)).IsSelected = (currentCommType.Equals(chosenCommType));
        }

        preferences.InterfaceCommunicationType = SelectedInterfaceCommunicationType;
    }

    #endregion Methods
}
