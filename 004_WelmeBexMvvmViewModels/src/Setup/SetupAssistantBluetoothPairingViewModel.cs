/*
 * The Bluetooth pairing step of the setup assistant: two fixed instruction lines and a pair
 * button. The pair command opens the dialog service's pairing selector. When the selector returns
 * true, the inherited next command advances the assistant; when it returns false, a toast is shown
 * and the step stays.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

using CommunityToolkit.Mvvm.Input;

using WelmeBex.AppCore.Services;
using WelmeBex.Utilities;

namespace WelmeBex.Mvvm.ViewModels.Setup;

public partial class SetupAssistantBluetoothPairingViewModel : NextSequencerViewModel
{
    #region Fields

    private readonly IDialogService dialogService;
    private readonly List<string> instructions;
    /// <summary>
    /// Readonly and set only here, so the pair button is always displayed.
    /// </summary>
    private readonly bool shouldDisplayPairButton = true;

    #endregion Fields

    public SetupAssistantBluetoothPairingViewModel(IDialogService dialogService, IMainThreadService mainThreadService, IErrorService errorService)
        : base(mainThreadService, errorService)
    {
        this.dialogService = dialogService;
        instructions = ["Turn the vehicle's ignition on and plug the adapter into the vehicle's OBD-II port.", "Tap Pair and pick the adapter from the devices found."];
    }

    #region Properties

    public List<string> Instructions
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        get => instructions; 
    }

    public bool ShouldDisplayPairButton
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        get => shouldDisplayPairButton; 
    }

    #endregion Properties

    #region Commands

    [RelayCommand]
    private async Task PairAsync()
    {
        // The pairing selector lists the devices; the assistant moves on once one is paired.
        if (await dialogService.DisplayBluetoothPairingSelectorAsync())
        {
            await NextCommand.ExecuteAsync(null);
            return;
        }

        // Reached only when the selector returns false; the return above keeps the toast from
        // following a successful advance.
        await dialogService.DisplayToast("This device is not connected.");
    }

    #endregion Commands
}
