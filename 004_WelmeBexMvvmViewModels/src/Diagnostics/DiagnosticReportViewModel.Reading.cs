using CommunityToolkit.Mvvm.Messaging;
using WelmeBex.AppCore.Services;
using WelmeBex.Mvvm.Core.Primitives;
using WelmeBex.Mvvm.Core.Services;
using WelmeBex.OBD2;
using WelmeBex.Resources.General;
using WelmeBex.Utilities;
using WelmeBex.Utilities.OBD2;
using WelmeBex.Utilities.Services;
using WelmeBex.Utilities.Settings;

namespace WelmeBex.Mvvm.ViewModels.Diagnostics
{
    /// <summary>
    /// The report's reading through the app's sequencer, and what the rest of the view model
    /// rests on.
    /// </summary>
    public partial class DiagnosticReportViewModel : IDisposable
    {
        private Cursors cursor;

        public DiagnosticReportViewModel(ScanTool scanTool, IDialogService dialogService, IErrorService errorService,
            IMainThreadService mainThreadService, INavigationService navigationService, IAppInformationService appInformationService,
            IDirectoryService directoryService, IVehicleManagementService vehicleManagementService, Preferences preferences,
            IDeviceDisplayService deviceDisplayService, DiagnosticReportSequencer diagnosticReportSequencer)
            : base(scanTool, dialogService, errorService, mainThreadService)
        {
            this.navigationService = navigationService;
            this.appInformationService = appInformationService;
            this.directoryService = directoryService;
            this.vehicleManagementService = vehicleManagementService;
            this.preferences = preferences;
            this.deviceDisplayService = deviceDisplayService;
            this.diagnosticReportSequencer = diagnosticReportSequencer;
            // Freeze frames and Mode 6 results for the report are read through this scan tool.
            preferences.ScanTool = scanTool;

            createItems();
            HandleStoredDiagnosticReportChanged();
            diagnosticReportSequencer.DiagnosticReportComplete += DiagnosticReportSequencer_DiagnosticReportComplete;
            diagnosticReportSequencer.IsReadingReportChanged += DiagnosticReportSequencer_IsReadingReportChanged;
            WeakReferenceMessenger.Default.Register<DiagnosticReportViewModel, PreferenceChangedMessage>(this, static (viewModel, message) =>
            {
                if (message.PreferenceKey == nameof(Preferences.StoredDiagnosticReport))
                    viewModel.HandleStoredDiagnosticReportChanged();
            });
        }

        /// <summary>
        /// The settings, under the name of their type, so the file reads them either way.
        /// </summary>
        protected Preferences Preferences => preferences;

        public bool IsDisposed { get; private set; }

        public Cursors Cursor
        {
            get => cursor;
            private set => SetProperty(ref cursor, value);
        }

        private bool HasStoredDiagnosticReport => preferences.StoredDiagnosticReport is not null;

        /// <summary>
        /// The Mode 6 results last read for the report.
        /// </summary>
        private Service06Results? Obd2ReadMode6Result => preferences.Mode6Results;

        /// <summary>
        /// Reads the report; each row shows its item's data and state as it is read.
        /// </summary>
        protected override Task RefreshCore() => diagnosticReportSequencer.ReadDiagnosticReportAsync(this);

        private void handleException(Exception ex) => errorService.LogError(ex, ReadReportTag);

        private void handleException(string context, Exception ex) => errorService.LogError(ex, context);

        private Task formatAsync(DiagnosticReport report) => preformatePersonalizedContentForHtmlAsync(report);

        /// <summary>
        /// The report as one HTML page, as it was last formatted.
        /// </summary>
        private string format(DiagnosticReport report) =>
            HtmlTransform.Transform(report.FormattedHtmlContent, report.FormattedCssContent, report.FormattedJavaScriptContent);

        /// <summary>
        /// Offers loading a stored report, and sharing or storing the one read.
        /// </summary>
        private async void showMenu()
        {
            DiagnosticReport? report = diagnosticReportSequencer.Report;
            SingleOptionItem choice = await dialogService.SelectSingleOptionAsync(Strings.DiagnosticReportText, Strings.CancelText,
                [Strings.LoadText, Strings.ShareText, Strings.StoreText]);
            switch (choice?.Option)
            {
                case 0:
                    await loadReportAsync();
                    break;
                case 1:
                    shareDiagnosticReport(report);
                    break;
                case 2:
                    storeDiagnosticReport(report, this);
                    break;
            }
        }

        public void Dispose()
        {
            IsDisposed = true;
            diagnosticReportSequencer.DiagnosticReportComplete -= DiagnosticReportSequencer_DiagnosticReportComplete;
            diagnosticReportSequencer.IsReadingReportChanged -= DiagnosticReportSequencer_IsReadingReportChanged;
            WeakReferenceMessenger.Default.Unregister<PreferenceChangedMessage>(this);
        }
    }
}
