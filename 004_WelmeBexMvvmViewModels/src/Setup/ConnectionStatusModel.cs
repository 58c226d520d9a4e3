/*
 * Holds the observable status of one connection step: its fixed name, a details message, a status
 * image with an animation flag, and an optional corrective action. The owner sets State as a scan
 * progresses, which swaps the image. It calls SetFailure with an error, which fills Details and
 * may pick a permission fix. The generated performActionCommand runs that fix and is enabled only
 * while HasAction is true, because the HasAction setter re-queries the command whenever the value
 * changes.
 */
using CommunityToolkit.Mvvm.Input;
using WelmeBex.AppCore.Services;
using WelmeBex.OBD2.Communications;
using WelmeBex.Mvvm.Core.ViewModels;
using WelmeBex.OBD2;

namespace WelmeBex.Mvvm.ViewModels.Setup;

public partial class ConnectionStatusModel : ObservableViewModel
{
    private readonly IDialogService dialogService;
    private readonly IAppPlatformSettingsService appPlatformSettingsService;
    private readonly IErrorService errorService;
    /// <summary>
    /// Chosen only through setFailureAction and None by default, in which case performAction does
    /// nothing.
    /// </summary>
    private FailureAction failureAction;
    private readonly string name;
    private string details;
    private string image;
    private bool animateImage;
    /// <summary>
    /// Raises no change notification itself; its visible effect comes only through Image and
    /// AnimateImage.
    /// </summary>
    private ConnectionVerificationState state;
    private bool hasAction;
    private string actionName;

    internal ConnectionStatusModel(string name, IDialogService dialogService, IAppPlatformSettingsService appPlatformSettingsService, IErrorService errorService)
    {
        this.name = name;
        this.dialogService = dialogService;
        this.appPlatformSettingsService = appPlatformSettingsService;
        this.errorService = errorService;
    }

    public string Name => name;

    public string Details
    {
        get => details;
        private set => SetProperty(ref details, value);
    }

    public string Image
    {
        get => image;
        private set => SetProperty(ref image, value);
    }

    public bool AnimateImage
    {
        get => animateImage;
        private set => SetProperty(ref animateImage, value);
    }

    /// <summary>
    /// Every assignment refreshes the image and animation. Only the three scan states change the
    /// visuals; any other value leaves them as they were.
    /// </summary>
    internal ConnectionVerificationState State
    {
        get => state;
        set
        {
            state = value;

            updateState();
        }
    }

    public bool HasAction
    {
        get => hasAction;
        // The command is re-queried only on a real change, since SetProperty returns false when
        // the value is equal.
        private set { if (SetProperty(ref hasAction, value)) performActionCommand.NotifyCanExecuteChanged(); }
    }

    public string ActionName
    {
        get => actionName;
        private set => SetProperty(ref actionName, value);
    }

    internal void SetFailure(Exception failureError, InterfaceCommunicationType interfaceCommunicationType)
    {
        // Details takes the message for every interface type, so a row built by
        // ConnectionInstruction.Convert reads "Name: message".
        Details = failureError.Message;

        // Bluetooth failures never offer an action: HasAction is cleared and the stored failure
        // action is left as it was.
        if (interfaceCommunicationType == InterfaceCommunicationType.Bluetooth)
        {
            HasAction = false;
            return;
        }

        // For other types the action is enabled for every error; for errors other than refused
        // access the previously chosen failure action stays in place, which is None at start.
        HasAction = true;

        // Refused access is fixed in the app's settings: for WiFi adapters the location (local
        // network) permission, for Bluetooth LE ones the Bluetooth permission.
        if (failureError is UnauthorizedAccessException)
        {
            setFailureAction(interfaceCommunicationType == InterfaceCommunicationType.Wifi ? FailureAction.EnableLocalNetworkPermission : FailureAction.EnableLocalBluetoothPermission);
        }
    }

    private void updateState()
    {
        // ReadyToScan shows the animated gif; both outcomes show a still png with animation turned
        // off.
        switch (state)
        {
            case ConnectionVerificationState.ReadyToScan:
                AnimateImage = true;
                Image = "dashboard_attempting_connection_image.gif";
                break;
            case ConnectionVerificationState.ScanSuccess:
                AnimateImage = false;
                Image = "dashboard_succeeding_image.png";
                break;
            case ConnectionVerificationState.ScanNoSuccess:
                AnimateImage = false;
                Image = "dashboard_failed_image.png";
                break;
        }
    }

    private void setFailureAction(FailureAction failureAction)
    {
        // Stored first so performAction later acts on the same choice the caption was set for;
        // None hides the button without changing ActionName.
        this.failureAction = failureAction;

        switch (failureAction)
        {
            case FailureAction.None:
                HasAction = false;
                break;
            case FailureAction.EnableLocalNetworkPermission:
                ActionName = "Enable Location Permission";
                HasAction = true;
                break;
            case FailureAction.EnableLocalBluetoothPermission:
                ActionName = "Enable Bluetooth Permission";
                HasAction = true;
                break;
        }
    }

    /// <summary>
    /// The toolkit generates performActionCommand from this method, with HasAction as its
    /// CanExecute check.
    /// </summary>
    [RelayCommand(CanExecute = nameof(HasAction))]
    private async Task performAction()
    {
        switch (failureAction)
        {
            case FailureAction.None:
                break;
            case FailureAction.EnableLocalNetworkPermission:
                // The alert is awaited before the settings screen opens, so the explanation comes
                // first.
                await dialogService.DisplayOKAlert("Enable Location Permission", @"Android operating systems require location permissions to be enabled for WiFi adapters. Please enable location permissions using the app settings and then try again.");
                appPlatformSettingsService.ShowSettingsUI();
                break;
            case FailureAction.EnableLocalBluetoothPermission:
                await dialogService.DisplayOKAlert("Enable Bluetooth Permission", @"Android operating systems require specific permissions to be enabled for Bluetooth adapters. Please enable the permissions using the app settings and then try again.");
                appPlatformSettingsService.ShowSettingsUI();
                break;
        }
    }

    /// <summary>
    /// Private, so outside code sees its effect only through ActionName and HasAction.
    /// </summary>
    private enum FailureAction
    {
        None,
        EnableLocalNetworkPermission,
        EnableLocalBluetoothPermission,
    }
}
