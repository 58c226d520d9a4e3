/*
 * Backs the contact-support view shown over the setup assistant. Initialize supplies the interface
 * type and whether the adapter answered, and both go into the support e-mail. contactSupport asks
 * before opening the e-mail client and shows any error instead of throwing it. dismiss and
 * CloseAsync raise CloseRequested so the subscriber can close the view.
 */
using CommunityToolkit.Mvvm.Input;
using WelmeBex.AppCore.Interfaces;
using WelmeBex.AppCore.Services;
using WelmeBex.Core;
using WelmeBex.OBD2;
using WelmeBex.OBD2.Communications;
using WelmeBex.Resources;
using WelmeBex.Utilities.Services;

namespace WelmeBex.Mvvm.ViewModels.Setup;

public partial class SetupAssistantContactSupportViewModel : ICloseableAsync
{
    private readonly IDialogService dialogService;
    private readonly IAppInformationService appInformationService;
    private readonly ICustomerSupportService customerSupportService;
    private readonly IErrorService errorService;
    /// <summary>
    /// Holds the enum's default until Initialize runs, and the e-mail reports whatever value is
    /// here at that moment.
    /// </summary>
    private InterfaceCommunicationType selectedCommunicationType;
    private bool didConnectToAdapter;
    private readonly List<string> instructions;
    private AsyncEventHandler closeRequested;

    public SetupAssistantContactSupportViewModel(IDialogService dialogService, IAppInformationService appInformationService, ICustomerSupportService customerSupportService, IErrorService errorService)
    {
        this.dialogService = dialogService;
        this.appInformationService = appInformationService;
        this.customerSupportService = customerSupportService;
        this.errorService = errorService;
        // The list holds a single entry, the resource's instructions text.
        instructions = [AppResources.ContactSupportInstructions];
    }

    public List<string> Instructions => instructions;

    public void Initialize(InterfaceCommunicationType selectedCommunicationType, bool didConnectToAdapter)
    {
        this.selectedCommunicationType = selectedCommunicationType;
        this.didConnectToAdapter = didConnectToAdapter;
    }

    public event AsyncEventHandler CloseRequested
    {
        // Handlers are combined into this one delegate field, which dismiss raises.
        add { closeRequested += value; }
        remove { closeRequested -= value; }
    }

    [RelayCommand]
    private async Task contactSupport()
    {
        try
        {
            // A no answer does nothing further.
            if (await dialogService.DisplayYesNoAlert(AppResources.ContactSupportTitle, AppResources.ComposeEmailQuestionText))
            {
                // The e-mail reports the interface type and whether the adapter answered, with the
                // device's information, the debug log and the user's description of the problem.
                await customerSupportService.OpenEmailFeedbackClientAsync(new EmailFeedbackOptions
                {
                    SubjectPostFix = $"{selectedCommunicationType}, adapter connected: {didConnectToAdapter}",
                    AdapterName = selectedCommunicationType.ToString(),
                    IncludeDebugLog = true,
                    IncludeDeviceInformation = true,
                    PromptForContactSupportInformation = true
                });
            }
        }
        catch (Exception ex)
        {
            // Any failure, including one from the dialog itself, is shown under the support title
            // rather than propagated.
            await errorService.ShowError(ex, AppResources.ContactSupportTitle);
        }
    }

    [RelayCommand]
    private async Task dismiss()
    {
        // With no subscribers, dismissing does nothing.
        if (closeRequested != null)
        {
            await closeRequested.InvokeAsync(this);
        }
    }

    /// <summary>
    /// Goes through the generated dismissCommand, so closing from code and from the button take the
    /// same path.
    /// </summary>
    public Task CloseAsync() => dismissCommand.ExecuteAsync(null);
}
