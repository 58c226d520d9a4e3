/*
 * View model for the diagnostic report screen. It holds one DiagnosticReportRow per DiagnosticItem
 * value, which callers update through SetItemData and SetItemState. It handles events from the
 * diagnostic report sequencer: when a read finishes it prompts to save or update the stored
 * report, and when a report completes it shows it. A confirmed display writes the report as HTML
 * into the temp folder, passes its path through preferences and opens it as a popup. Before a
 * report is stored or shared, freeze frames and Mode 6 results are read or cleared according to
 * preferences. Stored reports can be picked, decoded from JSON and shown again. Both the
 * preferences field and the Preferences member hold the stored report and the flags these steps
 * use.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using WelmeBex.AppCore.Services;
using WelmeBex.Mvvm.Core.Primitives;
using WelmeBex.Mvvm.Core.Services;
using WelmeBex.Mvvm.Dialogs;
using WelmeBex.OBD2;
using WelmeBex.Resources;
using WelmeBex.Resx;
using WelmeBex.Utilities;
using WelmeBex.Utilities.Core;
using WelmeBex.Utilities.OBD2;
using WelmeBex.Utilities.Services;
using WelmeBex.Utilities.Serialization;
using WelmeBex.Utilities.Settings;
using WelmeBex.Utilities.Temperature;
using WelmeBex.Utilities.VehicleManagement;

namespace WelmeBex.Mvvm.ViewModels.Diagnostics
{
    public partial class DiagnosticReportViewModel :
    ScanToolViewModel<DiagnosticReportRow>,
    IDiagnosticReportView
    {
        #region Constants

        const string ReadReportTag = "DiagReportVm";

        #endregion

        #region Services

        readonly INavigationService navigationService;
        readonly IAppInformationService appInformationService;
        readonly IDirectoryService directoryService;
        readonly IVehicleManagementService vehicleManagementService;
        protected readonly Preferences preferences;
        readonly IDeviceDisplayService deviceDisplayService;
        readonly DiagnosticReportSequencer diagnosticReportSequencer;

        #endregion

        /// <summary>
        /// Backing field for CanLoadReport; HandleStoredDiagnosticReportChanged keeps it in step
        /// with the stored report.
        /// </summary>
        bool canLoadReport;

        #region Methods

        /// <summary>
        /// Create the list of DiagnosticReportRow items from the DiagnosticItem values.
        /// </summary>
        private void createItems()
        {
            // Adds one row per enum value in declaration order. Each row's Name is the value's
            // name, which SetItemData and SetItemState match on to find it.
            List<DiagnosticReportRow> diagReportItems = [];

            foreach (DiagnosticItem item in Enum.GetValues<DiagnosticItem>())
            {
                diagReportItems.Add(new DiagnosticReportRow
                {
                    Name = item.ToString(),
                    DiagnosticItem = item,
                });
            }

            Items = new ObservableItemsSourceCollection<DiagnosticReportRow>(
                diagReportItems, updateOnMainThread: true);
        }

        /// <summary>
        /// Set data for an item.
        /// </summary>
        /// <param name="item">The item to set data for.</param>
        /// <param name="state">The state of the item.</param>
        /// <param name="itemData">The data to set.</param>
        /// <exception cref="ArgumentException">The <paramref name="item"/> 
        /// is unknown.</exception>
        public void SetItemData(DiagnosticItem item, 
            DiagnosticItemState state, object itemData)
        {
            try
            {
                // Before createItems has run there are no rows, so updates are dropped without
                // error.
                if (Items is null)
                    return;

                // If no row has this name, First throws; the catch below passes that exception to
                // handleException, so the caller never receives it.
                var reportItem = Items.First(
                    i => i.Name == item.ToString()) ??
                    throw new ArgumentException($"{nameof(item)} " +
                    $"{item} is unknown.");

                // Both setters re-run the row's updateState, so the row is recomputed with the new
                // data and then again with the new state.
                reportItem.Item = itemData;
                reportItem.State = state;
            }
            catch (Exception ex)
            {
                handleException(ex);
            }
        }

        /// <summary>
        /// Set the state of an item.
        /// </summary>
        public void SetItemState(DiagnosticItem item, 
            DiagnosticItemState itemState)
        {
            try
            {
                if (Items is null)
                    return;

                var reportItem = Items.First(
                    i => i.Name == item.ToString()) ??
                    throw new ArgumentException($"{nameof(item)} " +
                    $"{item} is unknown.");

                // Re-runs the row's updateState against the data it already holds; the row changes
                // only if that data is a DiagnosticReport.
                reportItem.State = itemState;
            }
            catch (Exception ex)
            {
                handleException(ex);
            }
        }

        /// <summary>
        /// Handle change in stored diagnostic report. Update 'can load'.
        /// </summary>
        private void HandleStoredDiagnosticReportChanged()
        {
            // True only when preferences hold a stored report.
            CanLoadReport = preferences.StoredDiagnosticReport is not null;
        }

        /// <summary>
        /// Handle change in diagnostic report complete. 
        /// Display report if complete.
        /// </summary>
        private async void DiagnosticReportSequencer_DiagnosticReportComplete(
            object? sender, DiagnosticReportCompleteEventArgs e)
        {
            // A null report or the just-looking mode shows nothing.
            if (e.Report != null && !Preferences.JustLooking)
                await displayDiagnosticReportAsync(e.Report);
        }

        /// <summary>
        /// Display the diagnostic report and handle the user's choice.
        /// </summary>
        private async Task displayDiagnosticReportAsync(
            DiagnosticReport report)
        {
            // The dialog appears only when a report is stored and the interface is not in demo
            // mode; otherwise the completed report is not shown.
            if (HasStoredDiagnosticReport && IsDiagnosticReportAvailable)
            {
                Dialogs.DialogResult? dialogResult =
                    await appInformationService.DisplayDiagnosticReportAsync(
                        this);
                if (dialogResult is not null)
                {
                    // Confirm opens the printable HTML. A dialog exception is wrapped and shown as
                    // an error. A refresh request opens the stored-report picker. A null result
                    // does nothing.
                    if (dialogResult.Confirmed)
                    {
                        await openDiagnosticReportForPrintingAsync(report);
                    }
                    else if (dialogResult.Exception is not null)
                    {
                        WelmeBexException ex = new WelmeBexException(dialogResult.Exception);
                        await appInformationService.DisplayErrorAsync(
                            ex.Message, ex.Reason);
                    }
                    else if (dialogResult.RefreshContent)
                        await loadReportAsync();
                }
            }
        }

        public bool CanLoadReport
        {
            get { return canLoadReport; }
            private set
            {
                canLoadReport = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Always false; any value assigned is ignored.
        /// </summary>
        protected override bool DisplayWarningIfEngineRunning
        {
            get => false;
            set { }
        }

        /// <summary>
        /// Gets a value that indicates whether the diagnostic report is
        /// available.
        /// </summary>
        private bool IsDiagnosticReportAvailable
        {
            get
            {
                // Demo mode is the only interface type that makes the report unavailable.
                return
                (
                    Preferences.InterfaceCommunicationType != WelmeBex.OBD2.Communications.InterfaceCommunicationType.DemoMode
                );
            }
        }

        /// <summary>
        /// Gets a value that indicates whether the diagnostic report can 
        /// be stored.
        /// </summary>
        private bool CanStoreDiagnosticReport
        {
            get
            {
                // A report can be stored only outside demo mode and only when some diagnostic
                // command was detected.
                return
                (
                    IsDiagnosticReportAvailable &&
                    Preferences.IsAnyAvailableDiagnosticCommandDetected()
                );
            }
        }

        /// <summary>
        /// Handle change in the reading state of the diagnostic report.
        /// Prompt to update or save the report when reading has finished.
        /// </summary>
        async void DiagnosticReportSequencer_IsReadingReportChanged(
            object? sender, EventArgs e)
        {
            // Returns at once once the view model is disposed, before any prompt or storage.
            if (IsDisposed)
                    return;

            try
            {
                // Acts only when reading has just stopped. A report already in preferences leads
                // to the update prompt; otherwise the save prompt appears only if a report can be
                // stored. A yes to either stores the report read.
                if (!diagnosticReportSequencer.IsReadingDiagnosticReport &&
                    !Preferences.JustLooking)
                {
                    if (preferences.StoredDiagnosticReport != null)
                    {
                        if (await appInformationService.PromptYesNoAsync(
                            AppResources.CaptionUpdateReport,
                            AppResources.PromptYesNoUpdateReport))
                            storeDiagnosticReport(diagnosticReportSequencer.Report, this);
                    }
                    else if (CanStoreDiagnosticReport &&
                        await appInformationService.PromptYesNoAsync(
                            AppResources.CaptionSaveReport, AppResources.PromptYesNoSaveReport))
                        storeDiagnosticReport(diagnosticReportSequencer.Report, this);
                }
            }
            catch (Exception ex)
            {
                handleException("The diagnostic report cannot be stored or updated", ex);
            }
        }

        #endregion

        private void openMenu()
        {
            showMenu();
        }

        /// <summary>
        /// Picker option that carries one stored report item, so the chosen option leads back to
        /// its stored content.
        /// </summary>
        class DiagnosticReportOption : SingleOptionItem
        {
            readonly IStoredVehicleDataItem? item;

            internal IStoredVehicleDataItem? Item
            {
                get => item;
                init => item = value;
            }
        }

        /// <summary>
        /// Returns true only when a stored report is picked, decoded and then confirmed in the
        /// display dialog. A busy interface, no permission to load, a cancelled pick, unreadable
        /// content or bad JSON all give false. With no stored reports it returns the user's yes/no
        /// answer to the notice.
        /// </summary>
        async Task<bool> loadReportAsync()
        {
            if (
                !appInformationService.IsUserInterfaceBusy &&
                vehicleManagementService.CanLoadStoredDiagnosticReports())
            {
                List<IStoredVehicleDataItem> diagnosticReports =
                    await vehicleManagementService.GetStoredDataItems(
                    StoredVehicleDataItemType.DiagnosticReport);

                if (diagnosticReports.Count > 0)
                {
                    var options =
                        from item in diagnosticReports
                        select new DiagnosticReportOption { Item = item };

                    DiagnosticReportOption? newDiagnosticReport =
                        await appInformationService.PromptEnumerableValuePickerAsync(
                            prompt: AppResources.PromptSelectReport,
                            options: options) as
                                DiagnosticReportOption;

                    if (newDiagnosticReport != null)
                    {
                        var reportDataItem = newDiagnosticReport.Item;
                        string? json = null;

                        if (reportDataItem != null)
                        {
                            try
                            {
                                // A failure to read the content is reported through
                                // handleException; json then stays null and the method returns
                                // false.
                                json = reportDataItem.Content;
                            }
                            catch (Exception ex)
                            {
                                handleException(ex);
                            }
                        }

                        if (!string.IsNullOrEmpty(json))
                        {
                            ISerializer serializer =
                                SerializerFactory.Create(SerializerKind.Json);

                            // The decoded report replaces the stored report in Preferences before
                            // the dialog opens, so the dialog shows the report just picked.
                            if (serializer.TryFromSerializedValue(
                                json, out DiagnosticReport? decodedReport)
                                    &&
                                    decodedReport != null)
                            {
                                Preferences.StoredDiagnosticReport =
                                    decodedReport;

                                DialogResult? dialogResult =
                                    await appInformationService.DisplayDiagnosticReportAsync(this);

                                if (dialogResult != null && dialogResult.Confirmed)
                                {
                                    return true;
                                }

                                return false;
                            }
                        }
                    }
                }
                else
                    return await appInformationService.PromptYesNoAsync(AppResources.PromptNoStoredReports);
            }

            return false;
        }

        async Task openDiagnosticReportForPrintingAsync(
            DiagnosticReport report)
        {
            try
            {
                // This must run first: it fills the report's formatted HTML, CSS and JavaScript,
                // which the transform below reads.
                await preformatePersonalizedContentForHtmlAsync(report);

                string fileContent =
                    HtmlTransform.Transform(
                    report.FormattedHtmlContent,
                    report.FormattedCssContent,
                    report.FormattedJavaScriptContent);

                // Path.GetRandomFileName returns a name such as "ab12cd34.xyz", so viewName
                // becomes "R_ab12cd34.xyz". The file becomes "R_ab12cd34.html" in the temp folder,
                // because ChangeExtension replaces ".xyz".
                string viewName = $"R_{Path.GetRandomFileName()}";
                string reportName = directoryService.Combine(
                    directoryService.TempFolder, viewName);
                string fileName = Path.ChangeExtension(reportName, ".html");
                HtmlFileHandler toolHtml = new HtmlFileHandler(fileName);

                // Copy images to temp as well
                copyImagesToTempFolder();

                // Here we use preferences to record the file name and view and "pass" it
                // to the view.
                preferences.LocalExchangeFileName = fileName;
                // The file is written before the popup opens, so the view finds both the path and
                // the file ready.
                preferences.LocalExchangeView = viewName;

                await toolHtml.WriteFileAsync(fileContent);
                await navigationService.PopupAsync(
                    "RpiDisplay", Preferences.AnimatePresentations);
            }
            catch (Exception e)
            {
                WelmeBexException error = new WelmeBexException(e);
                await appInformationService.DisplayErrorAsync(error.Message, error.Reason);
            }
        }

        async Task preformatePersonalizedContentForHtmlAsync(
            DiagnosticReport report)
        {
            // A VIN hidden by preference and a VIN emptied by the strip-user-data setting are
            // passed separately to the vehicle-info step below.
            bool hideVin = !preferences.ShowVin;
            bool emptyOutVin = preferences.StripUserDataFromReports;

            string formattedHtmlTemplate =
                DiagnosticReportHelper
                .FormattedHtmlContentTemplate;

            string formattedCssTemplate =
                DiagnosticReportHelper
                .FormattedCssContentTemplate;

            string formattedJavaScriptTemplate =
                DiagnosticReportHelper
                .FormattedJavaScriptTemplate;

            string storedPersonalizationsFileName =
                PreferencesHelper.GetSettingsFilePath(
                    DiagnosticReportHelper.FormattingDataFileName);

            // Date and time tags are filled before the text is split into lines, so the per-line
            // tag filling below sees them already replaced.
            var htmlLines =
                DateTimeFormats.PopulateDateAndTimeTags(formattedHtmlTemplate).Split('\n');

            var cssLines =
                DateTimeFormats.PopulateDateAndTimeTags(formattedCssTemplate).Split('\n');

            // The personalization file is optional; without it the HTML and CSS keep their
            // remaining tags as they are.
            if (File.Exists(storedPersonalizationsFileName))
            {
                IEnumerable<string> reportSectionValues =
                    (await File.ReadAllTextAsync(storedPersonalizationsFileName))
                    .Split('\n');

                htmlLines = PreferencesHelper.PopulateTags(reportSectionValues, htmlLines);
                cssLines = PreferencesHelper.PopulateTags(reportSectionValues, cssLines);
            }

            // The HTML lines are merged with the vehicle information, using the ready-status and
            // office-contact IDs and the VIN flags.
            report.FormattedHtmlContent =
                report.PopulateFormattedVehicleInfoContent(
                    htmlLines,
                    PreferencesHelper.PreferenceValueStatusReadyId,
                    PreferencesHelper.OfficeContactId,
                    hideVin, emptyOutVin, false);

            // The CSS lines are joined back with the same '\n' they were split on.
            report.FormattedCssContent =
                string.Join('\n', cssLines) ?? string.Empty;

            // The JavaScript gets only date and time tags, never the personalization values.
            report.FormattedJavaScriptContent =
                DateTimeFormats.PopulateDateAndTimeTags(
                formattedJavaScriptTemplate);
        }

        void copyImagesToTempFolder()
        {
            var source = directoryService.ReportSupport;
            // With no report-support folder, or on Android, no images are copied and the HTML
            // opens without them.
            if (!directoryService.Exists(source))
                return;

            if (DeviceInfo.Platform == DevicePlatform.Android)
                return;

            // Any exception here ends the copying quietly, so missing images never block the
            // report from opening.
            try
            {
                var dir = new DirectoryInfo(source);

                if (dir.Exists)
                {
                    // The images folder is created only when the first file qualifies, so no empty
                    // folder is left behind when nothing is copied.
                    bool folderCreated = false;
                    string temp = directoryService.TempFolder;
                    string dest = directoryService.Combine(temp, "images");
                    string item;

                    foreach (FileInfo file in dir.EnumerateFiles())
                    {
                        // Only names listed in the report image table are copied, unless the
                        // show-all preference allows every file.
                        if (Preferences.ShowAllDiagnosticReportImages ||
                                DiagnosticReportHelper.DiagnosticReportImageNames.Keys.Contains(file.Name))
                        {
                            if (!folderCreated)
                            {
                                Directory.CreateDirectory(dest);

                                folderCreated = true;
                            }

                            item = directoryService.Combine(dest, file.Name);
                            // Report-support files overwrite earlier copies of the same name.
                            file.CopyTo(item, true);
                        }
                    }

                    if (Preferences.ShowAllDiagnosticReportImages)
                    {
                        dir = new DirectoryInfo(directoryService.Images);

                        if (dir.Exists)
                        {
                            // The length of the images root is used to cut it off each full path.
                            // For example, root "/a/img" and file "/a/img/Cars/X.png" give the
                            // folder text "/cars/x.png".
                            int uniqueIndex = directoryService.Images.Length;

                            foreach (FileInfo file in dir.GetFiles("*", SearchOption.AllDirectories))
                            {
                                string folder = file.FullName[uniqueIndex..].ToLower();
                                if (directoryService.IsVehicleExcludedImagesQualifier(file, folder))
                                    continue;

                                if (directoryService.IsProhibitedBuildQualifierImage(file))
                                    continue;

                                if (!folderCreated)
                                {
                                    Directory.CreateDirectory(dest);

                                    folderCreated = true;
                                }

                                item = directoryService.Combine(dest, file.Name);
                                // Existing files are kept, so a report-support image wins over an
                                // image tree file of the same name. Among same-named files in
                                // different subfolders, the first one found is kept.
                                if (!File.Exists(item))
                                    file.CopyTo(item, true);
                            }
                        }
                    }
                }
            }
            catch
            { }
        }

        #region ReportOutput

        async void storeDiagnosticReport(DiagnosticReport? report, IDiagnosticReportView view)
        {
            try
            {
                // A null report is ignored before the wait cursor is set.
                if (report == null)
                    return;

                // The finally block puts the default cursor back even when a read or the store
                // fails.
                Cursor = Cursors.Wait;

                if
                (
                    Preferences.ShowFreezeFrameDataOnDiagnosticReport
                )
                {
                    // Freeze frames are read fresh when the preference is on; otherwise any frames
                    // already in the report are removed before storing.
                    await Preferences.PerformFreezeFrameReadAsync();
                    report.FreezeFrames = Preferences.FreezeFrames;
                }
                else
                    report.FreezeFrames.Clear();

                if
                (
                    Preferences.ShowMode6DataOnDiagnosticReport
                )
                {
                    await Preferences.PerformMode6ReadAsync();

                    // With no Mode 6 read result, the report keeps the Mode 6 results it already
                    // had.
                    if (Obd2ReadMode6Result != null)
                        report.Mode6Results = Obd2ReadMode6Result.TestResults;
                }
                else
                    report.Mode6Results.Clear();

                var formattedReport = format(report);
                // The report object itself, with its freeze frames and Mode 6 results updated
                // above, is what gets stored.
                var storeTask = vehicleManagementService.StoreVehicleData(
                    report, StoredVehicleDataItemType.DiagnosticReport);

                await storeTask;
            }
            catch (Exception ex)
            {
                handleException(ex);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        async void shareDiagnosticReport(DiagnosticReport? report)
        {
            try
            {
                // Temperatures are converted only when conversion is on and the unit is not
                // Celsius, and this happens before the busy check, even if nothing is shared
                // after.
                if
                (
                    Preferences.ConvertTemperatureUnits 
                        &&
                    Preferences.TemperatureUnits !=
                        TemperatureUnits.Celsius
                )
                {
                    report?.ConvertTemperatures(
                        Preferences.TemperatureUnits);
                }

                // Sharing is skipped while the interface is busy or when there is no report.
                if
                (
                    !appInformationService.IsUserInterfaceBusy &&
                    report != null
                )
                {
					if
					(
						Preferences.ShowFreezeFrameDataOnDiagnosticReport
					)
					{
						await Preferences.PerformFreezeFrameReadAsync();
						
                        report.FreezeFrames = Preferences.FreezeFrames;
					}
                    else
                        report.FreezeFrames.Clear();
                    
                    if
                    (
                        Preferences.ShowMode6DataOnDiagnosticReport
                    )
                    {
                        await Preferences.PerformMode6ReadAsync();

                        if (Obd2ReadMode6Result != null)
                            report.Mode6Results = Obd2ReadMode6Result.TestResults;
                    }
                    else
                        report.Mode6Results.Clear();

                    // Formatting runs after the freeze-frame and Mode 6 data are in place, so the
                    // PDF below includes them.
                    await formatAsync(report);

                    // The subject includes the app version, and the content is the report's PDF
                    // form.
                    await appInformationService.ShareAsHtmlAsync(
                        string.Format(
                            AppResources.SubjectDiagnosticReport, appInformationService.AppVersion.ToString()),
                        AppResources.TitleDiagnosticReport,
                        AppResources.ImageDiagnosticReport,
                        content: report.ToPdf(),
                        criteria: null, waitCursor: Preferences.WaitCursor);
                }
            }
            catch (Exception e)
            {
                WelmeBexException error = new WelmeBexException(e);
                await appInformationService.DisplayErrorAsync(error.Message, error.Reason);
            }
        }
        #endregion
    }
}
