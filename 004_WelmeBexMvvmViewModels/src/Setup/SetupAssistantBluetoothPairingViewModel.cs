using System.Collections.Generic;
using System.Threading.Tasks;

using CommunityToolkit.Mvvm.Input;

using WelmeBex.AppCore.Services;
using WelmeBex.Configurations;

namespace WelmeBex.Mvvm.ViewModels.Setup;

public partial class SetupAssistantBluetoothPairingViewModel : NextSequencerViewModel
{
    #region Fields

    private readonly IDialogService dialogService;
    private readonly List<string> instructions;
    /// <summary>
    /// Read once when the view model is created; changing the emulation flags later does not show
    /// or hide the button.
    /// </summary>
    private readonly bool shouldDisplayPairButton = OBD2App.IsEmulatingDevice || OBD2App.IsEmulatingApp;

    #endregion Fields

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
        // Only the emulation modes loop until pairing succeeds; on a real device the user is sent
        // to the system Bluetooth settings.
        if (OBD2App.IsEmulatingApp || OBD2App.IsEmulatingDevice)
        {
            // The loop repeats until OnNextCommand can run, prompting the user every pass; with no
            // pairing it never ends.
            while (!await OnNextCommand.CanExecute())
            {
                await dialogService.ToastAsync("This device is not connected.");
                // Short pause so the toast shows before switching pages.
                await Task.Delay(250);
                await Commander.TryExecuteAsync("GotoBluetoothPage");
                await dialogService.MessageDialogAsync("Please Pair", "Tap the back arrow twice on the top of the next page to verify that the emulated TesterPresent bluetooth device is listed as PAIRED.  If its not, pair it.  Then tap PAIR again and OK.");
            }

            // The result is discarded; the pairing page ends here whether Next ran or not.
            _ = await OnNextCommand.TryExecuteAsync();

            return;
        }
        await Commander.TryExecuteAsync("SystemBluetoothSettings");
    }

    #endregion Commands
}
