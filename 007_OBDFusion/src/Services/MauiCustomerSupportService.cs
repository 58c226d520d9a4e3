/*
 * Supplies the platform half of the customer-support service. It reports whether the device can
 * compose mail. It hands a message with its recipients and attachments to MAUI's e-mail composer.
 * It gathers the device details for a support message: manufacturer, model, and platform with OS
 * version.
 */
using WelmeBex.AppCore.Services;
using WelmeBex.InAppPurchasing;
using WelmeBex.Utilities.Services;
using WelmeBex.Utilities.Settings;

namespace OBDFusion.Services;

/// <summary>
/// Support e-mails through MAUI's e-mail composer, with the device's details from MAUI's device
/// information.
/// </summary>
public sealed class MauiCustomerSupportService(Preferences preferences, ApplicationSettings applicationSettings, IAppInformationService appInformationService,
    IVehicleManagementService vehicleManagementService, IDialogService dialogService, IDirectoryService directoryService,
    IInAppPurchaseService inAppPurchaseService, IErrorService errorService)
    : CustomerSupportService(preferences, applicationSettings, appInformationService, vehicleManagementService, dialogService, directoryService, inAppPurchaseService, errorService)
{
    public override bool CanSendEmail => Email.Default.IsComposeSupported;

    protected override Task SendEmailMessageAsync(List<string> toAddresses, string subject, string body, string[] attachmentFilePaths = null)
    {
        var message = new EmailMessage(subject, body, [.. toAddresses]);
        // A null attachment list counts as empty, so a message without attachments still composes.
        foreach (var path in attachmentFilePaths ?? [])
            message.Attachments!.Add(new EmailAttachment(path));
        return Email.Default.ComposeAsync(message);
    }

    /// <summary>
    /// The OS entry is the platform name, one space, then the version string.
    /// </summary>
    protected override Dictionary<string, string> GetPlatformDeviceInformation() => new()
    {
        ["Manufacturer"] = DeviceInfo.Current.Manufacturer,
        ["Model"] = DeviceInfo.Current.Model,
        ["OS"] = $"{DeviceInfo.Current.Platform} {DeviceInfo.Current.VersionString}"
    };
}
