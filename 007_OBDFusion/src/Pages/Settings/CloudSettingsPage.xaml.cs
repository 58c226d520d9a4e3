/*
 * Builds the cloud sync settings screen in code. For each provider from the sync service except
 * the USB access entry, it stacks a status label, a sign-in button and a CSV log sync switch. The
 * services are stored before building because the handlers use them later. Signing in runs Connect
 * off the UI thread; errors go to the error service.
 */
using WelmeBex.AppCore.Services;
using WelmeBex.Utilities.Sync;

namespace OBDFusion.Pages.Settings;

public class CloudSettingsPage : ContentPage
{
    private readonly ICloudSyncService cloudSyncService;
    private readonly IDialogService dialogService;
    private readonly IErrorService errorService;

    public CloudSettingsPage(ICloudSyncService cloudSyncService, IDialogService dialogService,
        IErrorService errorService)
    {
        this.cloudSyncService = cloudSyncService;
        this.dialogService = dialogService;
        this.errorService = errorService;
        Title = "Cloud Sync";
        CreateAndSetContent();
    }

    /// <summary>
    /// A row per cloud provider (not the USB device): its state, its sign-in and whether CSV logs are synced.
    /// </summary>
    private void CreateAndSetContent()
    {
        var layout = new VerticalStackLayout();
        // The provider list is fetched by blocking on the task's Result, so the constructor waits
        // until every provider is known.
        foreach (var provider in cloudSyncService.GetProvidersAsync().Result.Where(provider => provider.Id != CloudSyncProvider.UsbAccessId))
        {
            var state = new Label { Text = $"{provider.Name}: {(provider.IsAuthorized ? "signed in" : "not signed in")}" };
            var signIn = new Button { Text = $"Sign In to {provider.Name}" };
            signIn.Clicked += async (_, _) =>
            {
                try
                {
                    await Task.Run(provider.Connect);
                    // The label is rebuilt after Connect because the provider's authorization may
                    // have changed, and the same text is then shown in the alert.
                    state.Text = $"{provider.Name}: {(provider.IsAuthorized ? "signed in" : "not signed in")}";
                    await dialogService.DisplayOKAlert(provider.Name, state.Text);
                }
                catch (Exception ex)
                {
                    errorService.ShowError(ex);
                }
            };
            var syncCsvLogs = new Switch { IsToggled = provider.SyncCsvLogs };
            syncCsvLogs.Toggled += (_, e) =>
            {
                // A provider that can't sync the logs (Dropbox) refuses the setting; the switch goes
                // back to the provider's value.
                if (e.Value == provider.SyncCsvLogs)
                    return;
                try
                {
                    provider.SyncCsvLogs = e.Value;
                }
                catch (NotSupportedException ex)
                {
                    // Setting IsToggled here raises Toggled again, but e.Value then equals
                    // provider.SyncCsvLogs, so the early return stops the loop.
                    syncCsvLogs.IsToggled = provider.SyncCsvLogs;
                    errorService.ShowError(ex);
                }
            };
            layout.Add(state);
            layout.Add(signIn);
            layout.Add(new Label { Text = "Sync CSV Logs" });
            layout.Add(syncCsvLogs);
        }
        Content = layout;
    }
}
