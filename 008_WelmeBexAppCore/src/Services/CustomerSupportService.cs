/*
 * Builds support e-mails. Platform subclasses say whether e-mail can be sent, send the message and
 * supply device details. This base class gathers the app and platform, the user's optional contact
 * answers, the device details and the active vehicle into one dictionary, serialized as indented
 * JSON for the body. It attaches the debug log when asked and the file exists. A failure anywhere
 * is shown through the error service and not rethrown. The static constructor sets the addresses
 * and the no-client message once.
 */
using System.Text.Json;
using WelmeBex.AppCore.Extensions;
using WelmeBex.AppCore.Primitives;
using WelmeBex.Utilities.Logging;
using WelmeBex.Utilities.Services;
using WelmeBex.Utilities.Settings;
using WelmeBex.Utilities.Sync;
using WelmeBex.Utilities.VehicleManagement;
using WelmeBex.InAppPurchasing;

namespace WelmeBex.AppCore.Services
{
    public abstract class CustomerSupportService : ICustomerSupportService
    {
        private readonly WelmeBex.Utilities.Settings.Preferences preferences;
        private readonly WelmeBex.Utilities.Settings.ApplicationSettings applicationSettings;
        protected readonly WelmeBex.Utilities.Services.IAppInformationService appInformationService;
        private readonly IVehicleManagementService vehicleManagementService;
        private readonly IDialogService dialogService;
        private readonly WelmeBex.Utilities.Services.IDirectoryService directoryService;
        private readonly WelmeBex.InAppPurchasing.IInAppPurchaseService inAppPurchaseService;
        private readonly IErrorService errorService;

        public abstract bool CanSendEmail { get; }

        /// <summary>
        /// The address that support answers at.
        /// </summary>
        public static readonly string SupportEmailAddress;

        /// <summary>
        /// Read only by SendDebugLogAsync, which passes it as the recipient in place of the support
        /// address.
        /// </summary>
        private static readonly string DebugLogEmailAddress;

        /// <summary>
        /// Shown in an alert, with nothing sent, whenever the subclass reports that it can't send
        /// e-mail.
        /// </summary>
        private static readonly string NoEmailClientsAvailableErrorMessage;

        /// <summary>
        /// Gets one recipient, the subject, the JSON body and either null or a single attachment
        /// path.
        /// </summary>
        protected abstract Task SendEmailMessageAsync
        (
            List<string> toAddresses,
            string subject,
            string body,
            string[] attachmentFilePaths = null
        );

        /// <summary>
        /// Its entries are written with the indexer, so one whose name matches an earlier key, such
        /// as "App" or a contact field, replaces that value.
        /// </summary>
        protected abstract Dictionary<string, string> GetPlatformDeviceInformation();

        /// <summary>
        /// The debug log that the error service writes while debug logging is on.
        /// </summary>
        private string DebugLogFilePath => Path.Combine(directoryService.AppDataDirectory, "FieldLoggerDebug.log");

        /// <summary>
        /// Mails the debug log to the debug address.
        /// </summary>
        public Task SendDebugLogAsync() => OpenEmailFeedbackClientAsync(new EmailFeedbackOptions
        {
            ToEmailAddress = DebugLogEmailAddress,
            SubjectPostFix = "Debug Log",
            IncludeDebugLog = true,
            IncludeDeviceInformation = true
        });

        /// <summary>
        /// Opens an e-mail to support with the app's, the device's and the active vehicle's
        /// details and, when asked, the debug log attached.
        /// </summary>
        public async Task OpenEmailFeedbackClientAsync(EmailFeedbackOptions options = null)
        {
            // With no options, the mail goes to support with device information only: no prompt,
            // no log, and the plain app name as subject.
            options ??= new EmailFeedbackOptions { IncludeDeviceInformation = true };
            try
            {
                if (!CanSendEmail)
                {
                    await dialogService.DisplayOKAlert(Resources.General.Strings.ErrorCaption, NoEmailClientsAvailableErrorMessage);
                    return;
                }

                // When asked, the user describes the adapter, vehicle and problem first; a cancel
                // sends nothing.
                var contact = options.PromptForContactSupportInformation ? await dialogService.DisplayContactSupportInformationPromptAsync() : null;
                if (options.PromptForContactSupportInformation && contact is null)
                    return;

                // "App" combines name and version, for example "MyApp 2.1".
                var information = new Dictionary<string, string>
                {
                    ["App"] = $"{appInformationService.AppName} {appInformationService.Version}",
                    ["Platform"] = appInformationService.PlatformName
                };
                if (contact is not null)
                {
                    // Keys come from nameof, so they are the property names, such as
                    // "AdapterName". They are added before the device details, which can overwrite
                    // them.
                    information[nameof(contact.AdapterName)] = contact.AdapterName;
                    information[nameof(contact.VehicleBuild)] = contact.VehicleBuild;
                    information[nameof(contact.VehicleCountry)] = contact.VehicleCountry;
                    information[nameof(contact.ProblemDescription)] = contact.ProblemDescription;
                    information[nameof(contact.AdditionalInformation)] = contact.AdditionalInformation;
                }
                if (options.IncludeDeviceInformation)
                {
                    foreach (var (name, value) in GetPlatformDeviceInformation())
                        information[name] = value;
                    // An empty string, never null, when no vehicle is active.
                    information["Vehicle"] = vehicleManagementService.ActiveVehicle?.Name ?? string.Empty;
                }

                // A requested log that doesn't exist is silently left out, and the mail is still
                // sent without an attachment.
                string[] attachments = options.IncludeDebugLog && File.Exists(DebugLogFilePath) ? [DebugLogFilePath] : null;
                // For example, a SubjectPostFix of "Debug Log" gives "<AppName> Debug Log"; null
                // or empty gives only the app name.
                string subject = string.IsNullOrEmpty(options.SubjectPostFix) ? appInformationService.AppName : $"{appInformationService.AppName} {options.SubjectPostFix}";
                await SendEmailMessageAsync([options.ToEmailAddress ?? SupportEmailAddress], subject,
                    JsonSerializer.Serialize(information, new JsonSerializerOptions { WriteIndented = true }), attachments);
            }
            catch (Exception ex)
            {
                // Catches failures from the alert and prompt dialogs and from sending as well, so
                // callers never see an exception.
                errorService.ShowError(ex);
            }
        }

        protected CustomerSupportService
        (
            WelmeBex.Utilities.Settings.Preferences preferences,
            WelmeBex.Utilities.Settings.ApplicationSettings applicationSettings,
            WelmeBex.Utilities.Services.IAppInformationService appInformationService,
            IVehicleManagementService vehicleManagementService,
            IDialogService dialogService,
            WelmeBex.Utilities.Services.IDirectoryService directoryService,
            WelmeBex.InAppPurchasing.IInAppPurchaseService inAppPurchaseService,
            IErrorService errorService
        )
        {
            this.preferences = preferences;
            this.applicationSettings = applicationSettings;
            this.appInformationService = appInformationService;
            this.vehicleManagementService = vehicleManagementService;
            this.dialogService = dialogService;
            this.directoryService = directoryService;
            this.inAppPurchaseService = inAppPurchaseService;
            this.errorService = errorService;
        }
    
        /// <summary>
        /// These are the only assignments to the three static fields. They run once, before the
        /// class is first used.
        /// </summary>
        static CustomerSupportService()
        {
            SupportEmailAddress = "support@carsoftware.example";
            DebugLogEmailAddress = "debug@carsoftware.example";

            NoEmailClientsAvailableErrorMessage = "There is no email client configured on "
                + "this device to support sending out email; it is not possible to export your data " +
                "without an email client. Please configure an email client to be installed on your device " +
                "and re-try this operation";
        }
    }
}
