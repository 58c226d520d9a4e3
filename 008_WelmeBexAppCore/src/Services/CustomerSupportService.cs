using static WelmeBex.Utilities.Logging.LoggingConstants;
using System.Text.Json;
using WelmeBex.AppCore.Extensions;
using WelmeBex.AppCore.Primitives;
using WelmeBex.Debug;
using WelmeBex.Utilities.ChangeTracking;
using WelmeBex.Utilities.Logging;
using WelmeBex.Utilities.Services;
using WelmeBex.Utilities.Settings;
using WelmeBex.Utilities.Sync;
using WelmeBex.Utilities.VehicleManagement;
using WelmeBex.InAppPurchasing;

namespace WelmeBex.AppCore.Services
{
    /// <summary>
    /// Platform subclasses provide the mail sending and device details; this base holds the shared
    /// dependencies and the fixed addresses.
    /// </summary>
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

        /// <summary>
        /// Lets the caller check whether the platform can send mail before calling
        /// SendEmailMessageAsync.
        /// </summary>
        public abstract bool CanSendEmail { get; }

        private static readonly string SupportEmailAddress;

        private static readonly string DebugLogEmailAddress;

        private static readonly string NoEmailClientsAvailableErrorMessage;

        /// <summary>
        /// attachmentFilePaths defaults to null, so implementations must accept a message with no
        /// attachments.
        /// </summary>
        protected abstract Task SendEmailMessageAsync
        (
            List<string> toAddresses,
            string subject,
            string body,
            string[] attachmentFilePaths = null
        );

        protected abstract Dictionary<string, string> GetPlatformDeviceInformation();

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
        /// The static fields are set once per process, before the first instance or static member
        /// of the class is used.
        /// </summary>
        static CustomerSupportService()
        {
            SupportEmailAddress = "support@carsoftware.example";
            DebugLogEmailAddress = "debug@carsoftware.example";

            // Shown to the user when no mail client is available; it says that exporting data
            // needs a configured email client.
            NoEmailClientsAvailableErrorMessage = "There is no email client configured on "
                + "this device to support sending out email; it is not possible to export your data " +
                "without an email client. Please configure an email client to be installed on your device " +
                "and re-try this operation";
        }
    }
}
