/*
 * Shows the log's entries as timestamped text lines, built from a copy of the entries at
 * construction and again on refresh, and offers commands to clear them or send debug information.
 * HookErrorService is called in the constructor with the same service that OnPageDisappearing
 * passes to UnHookErrorService, so the page must call OnPageDisappearing to pair them. Each
 * command does nothing while busy.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using WelmeBex.AppCore.Services;
using WelmeBex.Mvvm.Core;
using WelmeBex.Utilities.Logging;
using WelmeBex.Utilities.Settings;

namespace WelmeBex.Mvvm.ViewModels.Logs;

public partial class MessagesViewModel
{
    private readonly Preferences preferences;
    private readonly IErrorService errorService;
    private readonly ICustomerSupportService customerSupportService;
    private readonly IDialogService dialogService;
    /// <summary>
    /// The list is a snapshot and does not follow new log entries; only RefreshAsync rebuilds it.
    /// </summary>
    private readonly ObservableRangeCollection<string> messages;

    public MessagesViewModel(ICustomerSupportService customerSupportService,
        Preferences preferences, IDialogService dialogService, IErrorService errorService)
    {
        this.preferences = preferences;
        this.errorService = errorService;
        this.customerSupportService = customerSupportService;
        this.dialogService = dialogService;
        PageTitlePreface = "Status Messages";
        messages =
        [
            .. from statusMessage in Log.Instance.EntriesCopy
            select $"{statusMessage.Timestamp:G}: {statusMessage.ThreadInformationPlusMessage}"
        ];
        HookErrorService(this.errorService);
    }

    public ObservableRangeCollection<string> Messages => messages;
    public bool CanSendDebugInformation { get; }
    public IErrorService ErrorService { get => errorService; }

    public void OnPageDisappearing()
    {
        UnHookErrorService(errorService);
    }

    [RelayCommand]
    private async Task ShowMenuAsync()
    {
        if (IsNotBusy)
        {
            IsBusy = true;
            string choice = await dialogService.DisplayActionSheetAsync("Status Messages",
                null, cancel: "Back", "Clear all messages to date");
            // The check matches the leading text of the action label, so renaming that button
            // needs this test changed too.
            if (choice.StartsWith("Clear all"))
            {
                // Both the log and the displayed copy are cleared, because the copy would not
                // change on its own.
                Log.Instance.Count = 0;
                messages.Clear();
            }
            IsBusy = false;
        }
    }

    [RelayCommand]
    private async Task RefreshAsync()
    {
        if (IsNotBusy)
        {
            IsBusy = true;
            // The list is cleared and refilled with the same line format as the constructor, so
            // the lines always match what the log currently holds.
            messages.Clear();
            messages.AddRange(from statusMessage in Log.Instance.EntriesCopy
                              select $"{statusMessage.Timestamp:G}: {statusMessage.ThreadInformationPlusMessage}");
            await errorService.HandleIfErrorExistsAsync(EntityName);
            IsBusy = false;
        }
    }

    [RelayCommand]
    private async Task SendDebugInformationAsync()
    {
        if (IsNotBusy)
        {
            IsBusy = true;
            await customerSupportService.SendDebugLogAsync();
            IsBusy = false;
        }
    }
}
