namespace WelmeBex.Mvvm.ViewModels.Setup;

public partial class SetupAssistantContactSupportViewModel : ICloseableAsync
{
    private readonly IDialogService dialogService;
    private readonly IAppInformationService appInformationService;
    private readonly ICustomerSupportService customerSupportService;
    private readonly IErrorService errorService;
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
    }

    public List<string> Instructions => instructions;

    /// <summary>
    /// This must be called before contactSupport runs; otherwise the e-mail reports default values
    /// for the interface type and the adapter status.
    /// </summary>
    public void Initialize(InterfaceCommunicationType selectedCommunicationType, bool didConnectToAdapter)
    {
        this.selectedCommunicationType = selectedCommunicationType;
        this.didConnectToAdapter = didConnectToAdapter;
    }

    public event AsyncEventHandler CloseRequested
    {
        add { closeRequested += value; }
        remove { closeRequested -= value; }
    }

    [RelayCommand]
    private async Task contactSupport()
    {
        try
        {
            // Nothing is sent unless the user confirms composing the e-mail.
            if (await dialogService.ShowConfirmationAsync(CustomerSupportMessages.Full, CustomerSupportMessages.ComposeEmailQuestionText))
            {
                var messageBodyComponents = new List<string>
                {
                    CustomerSupportMessages.Introduction,
                    Environment.NewLine,
                    string.Empty,
                    $"{AppInformationTitles.HardwareInterfaceType}{selectedCommunicationType}",
                    string.Empty,
                    $"{AppInformationTitles.ItemConnectionStatus}{didConnectToAdapter}",
                    Environment.NewLine,
                    string.Empty,
                    $"{AppInformationTitles.AppVersion}{appInformationService.AppVersionString}",
                    $"{AppInformationTitles.AppPlatform}{Application.CurrentAppPlatform}",
                    $"{AppInformationTitles.DevicePlatform}{Application.CurrentDevicePlatform}",
                    $"{AppInformationTitles.DeviceVersion}{DeviceInfo.Current.VersionString}",
                    $"{AppInformationTitles.DeviceModel}{DeviceInfo.Current.Model}",
                    Environment.NewLine,
                    string.Empty,
                    $"{AppInformationTitles.ErrorLogInformation}{errorService.LogLine}",
                    $"{AppInformationTitles.ErrorInformation}",
                    "Latest Error Exception Details:",
                    $"Error Level {errorService.LogLevel}",
                    $"Log Description {errorService.LogDescription}",
                    $"Exception {errorService.LogException}",
                    $"Log Details {errorService.LogDetails}",
                    $"Error Log {errorService.ErrorLog}",
                };

                // Lines are joined with the URL-encoded CRLF, %0D%0A, because the body is used in
                // an e-mail compose request. The Environment.NewLine entries are joined as they
                // are, each followed by the separator.
                var messageBody = string.Join("%0D%0A", messageBodyComponents);

                await customerSupportService.ContactSupportAsync(CustomerSupportMessages.ContactSupportEmailSubject, messageBody);
            }
        }
        catch (Exception ex)
        {
            await dialogService.ShowErrorAsync(CustomerSupportMessages.TitleForError, CustomerSupportMessages.MessageForError);

            errorService.LogError(LogLevel.Error, nameof(SetupAssistantContactSupportViewModel), ex);
        }
    }

    [RelayCommand]
    private async Task dismiss()
    {
        // With no subscriber, dismiss does nothing.
        if (closeRequested != null)
        {
            await closeRequested.Invoke();
        }
    }
}
