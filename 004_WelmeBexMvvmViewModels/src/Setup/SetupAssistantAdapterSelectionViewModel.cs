using System.Collections.Generic;
using System.Linq;
using WelmeBex.AppCore.Services;
using WelmeBex.Mvvm.Core.Primitives;
using WelmeBex.OBD2.Communications;
using WelmeBex.Utilities.Logging;
using WelmeBex.Utilities.Settings;

namespace WelmeBex.Mvvm.ViewModels.Setup;

public class SetupAssistantAdapterSelectionViewModel : NextSequencerViewModel
{
    #region Fields

    private readonly WelmeBex.Utilities.Settings.Preferences preferences;
    private readonly IDialogService dialogService;
    private EnumSingleOptionItem<InterfaceCommunicationType> selectedItem = default!;
    private readonly List<EnumSingleOptionItem<InterfaceCommunicationType>> items;

    #endregion Fields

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

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void HandleItemSelected(SingleOptionItem option)
    {
        // Marks exactly one item per value as selected, the one equal to the first selected item,
        // so several selected flags collapse to one.
        foreach (InterfaceCommunicationType currentCommType in Items.Select(x => x.Value))
        {
            // SelectedInterfaceCommunicationType is read again on every pass, so the item picked
            // on the first pass stays the answer for the rest.
            Items.First(x => x.Value.Equals(currentCommType)).IsSelected = (currentCommType.Equals(SelectedInterfaceCommunicationType));
        }
    }

    #endregion Methods
}
