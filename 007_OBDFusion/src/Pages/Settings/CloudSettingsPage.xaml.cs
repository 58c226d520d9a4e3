using CommunityToolkit.Mvvm.Messaging;
using OBDFusion.Messages;
using OBDFusion.Pages.Common;
using OBDFusion.PageModels.Settings;
using OBDFusion.Services;
using WelmeBex.AppCore.Services;
using WelmeBex.Mvvm.Views;
using WelmeBex.Utilities.Sync;

namespace OBDFusion.Pages.Settings;

/// <summary>
/// Settings page for cloud sync.
/// </summary>
public class CloudSettingsPage : ContentPage
{
    public CloudSettingsPage(ICloudSyncService cloudSyncService, IDialogService dialogService,
        IErrorService errorService)
    {
        // Sets only the page title; the injected services are not stored here.
        Title = "Cloud Sync";
    }

    private void CreateAndSetContent()
    {
    }
}
