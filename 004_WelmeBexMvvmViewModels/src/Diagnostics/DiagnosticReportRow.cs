/*
 * Turns one part of a DiagnosticReport into an icon and a line of text for one row of the
 * diagnostic report screen. Setting Item or State re-runs updateState. That method acts only when
 * Item holds a DiagnosticReport, and uses the row's DiagnosticItem to pick which report fields and
 * per-item states to read. The results go into the Image and Description properties, which raise
 * change notifications for bound views. Description also notifies HasDescription, and the
 * extended-records row can turn on HasNavigation. The row keeps no link to the report beyond the
 * item field, so later changes to the report show only after Item or State is set again.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using WelmeBex.Mvvm.Core.ViewModels;
using WelmeBex.Resources;
using WelmeBex.Resx;
using WelmeBex.Utilities.Core;
using WelmeBex.Utilities.OBD2;
using WelmeBex.Utilities.Settings;

namespace WelmeBex.Mvvm.ViewModels.Diagnostics
{
    /// <summary>
    /// DiagnosticReportRow - Data row in the DiagnosticReportViewModel.Items
    /// </summary>
    public class DiagnosticReportRow : ObservableViewModel
    {
        #region Fields

        /// <summary>
        /// Last value given to Item; updateState casts it to DiagnosticReport and does nothing for
        /// any other object or null, so Image and Description then keep their earlier values.
        /// </summary>
        private object? item;
        private DiagnosticItemState state;
        private string? image;
        private string? description;
        private bool isRotating = false;
        /// <summary>
        /// Starts false and is only ever set to true, by the extended-records case in updateState;
        /// no shown code sets it back to false.
        /// </summary>
        private bool hasNavigation = false;

        #endregion

        #region Properties

        /// <summary>
        /// The stored data for the item.
        /// </summary>
        public object? Item
        {
            // Write-only: each assignment recomputes the row at once. Changing fields of the
            // report already held does not refresh the row until Item or State is assigned again.
            set
            {
                item = value;
                updateState();
            }
        }

        /// <summary>
        /// State of the item.
        /// </summary>
        internal DiagnosticItemState State
        {
            // Also re-runs updateState, so assigning State right after Item evaluates the same
            // report a second time; with no DiagnosticReport in Item the call changes nothing.
            set
            {
                state = value;
                updateState();
            }
        }

        /// <summary>
        /// Property for image of <see cref="State"/>.
        /// </summary>
        public string? Image
        {
            get { return image; }
            // Only updateState assigns this; OnPropertyChanged picks up the name Image from the
            // caller.
            private set
            {
                image = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Name of <see cref="DiagnosticItem"/>.
        /// </summary>
        public string? Name { get; init; }

        /// <summary>
        /// Description of the <see cref="DiagnosticItemState"/>.
        /// </summary>
        public string? Description
        {
            get { return description; }
            // HasDescription has no field of its own and is computed from description, so it is
            // notified here too; without that second notification a binding on it would keep
            // showing the old value.
            private set
            {
                description = value;
                OnPropertyChanged("Description");
                OnPropertyChanged("HasDescription");
            }
        }

        /// <summary>
        /// Property that indicates if images should be rotated.
        /// </summary>
        public bool IsRotating
        {
            get { return isRotating; }
            private set
            {
                isRotating = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Gets if <see cref="Description"/> is populated.
        /// </summary>
        public bool HasDescription
        {
            get
            {
                // Whitespace-only text counts as empty, so a Description of " " gives false while
                // "3" gives true.
                return (!string.IsNullOrWhiteSpace(description));
            }
        }

        /// <summary>
        /// Property that indicates if the fiew user interface row has
        /// been set for display navigation.
        /// </summary>
        public bool HasNavigation
        {
            get { return hasNavigation; }
            // Notifies on every assignment, even when the value does not change.
            private set { hasNavigation = value; OnPropertyChanged(); }
        }

        /// <summary>
        /// The <see cref="DiagnosticItem"/> for the report row.
        /// </summary>
        public DiagnosticItem DiagnosticItem { get; init; }

        #endregion

        /// <summary>
        /// Update the state of the row
        /// </summary>
        private void updateState()
        {
            // The switch below sets only the properties each case needs. Cases that set Image
            // alone, such as ScanTool or ElapsedTime, leave whatever Description an earlier call
            // stored, because nothing clears it first.
            var report = item as DiagnosticReport;

            if (report != null)
            {
                switch (DiagnosticItem)
                {
                    case DiagnosticItem.ScanIdentification:
                        // The support flag picks the first icon, and the Optional branch below
                        // replaces it with Info. For example, a report that is not supported, in
                        // Failure state, ends with the Critical icon and the undetected text.
                        Image = report.IsScanIdentificationSupported ? WelmeBex.Resx.Images.Success : WelmeBex.Resx.Images.Critical;
                        switch (report.ScanIdentificationState)
                        {
                            case DiagnosticItemState.Optional:
                                Image = Resx.Images.Info;
                                Description = AppResources.IdentificationOptional;
                                break;

                            case DiagnosticItemState.Successful:
                                Description = AppResources.IdentificationSupported;
                                break;

                            case DiagnosticItemState.Failure:
                                Description = AppResources.IdentificationUndetected;
                                break;

                            default:
                                Description = AppResources.IdentificationUndetected;
                                break;
                        }
                        break;

                    case DiagnosticItem.AnswerConversion:
                        int mode6Count = report.Mode6Results.Count;
                        // Measurements are counted only when scan identification is not Optional.
                        // With 3 results and Successful state the row gets the Info icon and the
                        // plural text formatted with 3. With the same 3 results under Optional it
                        // gets the Success icon and the unavailable text.
                        if (mode6Count > 0 && (report.ScanIdentificationState != DiagnosticItemState.Optional))
                        {
                            Image = Resx.Images.Info;
                            Description = AppResources.ReadInformation;
                            // This replaces the text just set above: one result gives the singular
                            // text, and two or more give the plural format with the count.
                            switch (mode6Count)
                            {
                                case 0:
                                case 1:
                                    Description = AppResources.MeasurementAvailable;
                                    break;

                                default:
                                    Description = string.Format(AppResources.MeasurementsAvailable, mode6Count);
                                    break;
                            }
                        }
                        else
                        {
                            Description = AppResources.MeasurementUnavailable;
                            Image = Resx.Images.Success;
                        }
                        break;

                    case DiagnosticItem.ScanTool:
                        Image = Resx.Images.Success;
                        break;

                    case DiagnosticItem.OtherScanTools:
                        // Successful shows Info when an unknown tool was seen and Success
                        // otherwise. Failure shows Critical, and every other state shows Warning.
                        switch (report.ScanToolState)
                        {
                            case DiagnosticItemState.Successful:
                                Image = report.IsUnknownToolDetected? Resx.Images.Info: Resx.Images.Success;
                                break;

                            case DiagnosticItemState.Failure:
                                Image = Resx.Images.Critical;
                                break;

                            default:
                                Image = Resx.Images.Warning;
                                break;
                        }
                        // The detected-tool text is shown whatever the state above.
                        Description = report.ScanToolDetected;
                        break;

                    case DiagnosticItem.VehicleInterfaceDevice:
                        Image = Resx.Images.Success;
                        Description = report.VehicleInterfaceDevice;
                        break;

                    case DiagnosticItem.SubVIN:
                        // A VIN that is null, empty or only whitespace counts as unreported and
                        // shows Warning.
                        if (string.IsNullOrWhiteSpace(report.SubVIN))
                        {
                            Image = Resx.Images.Warning;
                            Description = AppResources.LocalVinUnreported;
                        }
                        else
                        {
                            Image = Resx.Images.Success;
                            Description = report.SubVIN;
                        }
                        break;

                    case DiagnosticItem.ElapsedTime:
                        Image = Resx.Images.Success;
                        break;

                    case DiagnosticItem.EcmDate:
                        Image = Resx.Images.Success;
                        break;

                    case DiagnosticItem.EcmScanToolDate:
                        // Only a Successful state shows the date, with Critical when the report
                        // flags it in error. Any other state shows Warning and keeps the previous
                        // Description.
                        if (report.EcmScanToolDateState == DiagnosticItemState.Successful)
                        {
                            Image = report.IsEcmScanToolDateInError ? Resx.Images.Critical : Resx.Images.Success;
                            Description = report.StringEcmScanToolDate;
                        }
                        else
                        {
                            Image = Resx.Images.Warning;
                        }
                        break;

                    case DiagnosticItem.IP:
                        // An offline device gets its own icon, but the IP text is shown either
                        // way.
                        Image = report.IsDeviceOnline ? Resx.Images.Success : Resx.Images.Offline;
                        Description = report.IP;
                        break;

                    case DiagnosticItem.MAC:
                        Image = Resx.Images.Success;
                        Description = report.MAC;
                        break;

                    case DiagnosticItem.ObdStandardCode:
                        #region Set image and text for obd standards row.
                        // These defaults apply to any state not handled below. For example, the
                        // default branch sets only the Warning icon, so the text stays the
                        // unknown-standard message.
                        Description = AppResources.ObdStandardUnknown;
                        Image = Resx.Images.Success;

                        switch (report.ObdStandardCodeState)
                        {
                            case DiagnosticItemState.Successful:
                                // The standard is the enum value's name. For example, with
                                // protocol P and standard CARB the text reads the "for" caption,
                                // P, the "is based on" caption, then CARB.
                                string standard = report.ObdStandardCode.ToString() ?? DTCs.Unknown;
                                Description = $"{AppResources.ObdStandardFor} {report.ProtocolName}" +
                                    $" {AppResources.IsBasedOn} {standard}";
                                switch (report.ObdStandardCode)
                                {
                                    case OBD_Standards.CARB:
                                        Description += $", {AppResources.ObdAndEmissions}";
                                        Image = Resx.Images.ObdI;
                                        break;

                                    case OBD_Standards.EPA:
                                        Description += $", {AppResources.ObdAndEmissions}";
                                        Image = Resx.Images.ObdI;
                                        break;

                                    default:
                                        // WWH class B and class C append their class text. Plain
                                        // II and WWH-OBDII only change the icon, and any other
                                        // type keeps the Success icon set above.
                                        switch (report.OBDTypeCode)
                                        {
                                            case OBD_Type.II:
                                                Image = Resx.Images.ObdII;
                                                break;

                                            case OBD_Type.WWH_OBDII:
                                                Image = Resx.Images.WWH;
                                                break;

                                            case OBD_Type.WWH_OBD_Class_B:
                                                Description += $", {AppResources.WWH_ObdClassB}";
                                                Image = Resx.Images.WWH;
                                                break;

                                            case OBD_Type.WWH_OBD_Class_C:
                                                Description += $", {AppResources.WWH_ObdClassC}";
                                                Image = Resx.Images.WWH;
                                                break;

                                            default:
                                                break;
                                        }
                                        break;
                                }
                                break;

                            case DiagnosticItemState.NotSupported:
                                Image = Resx.Images.Warning;
                                Description = AppResources.ModeStandardNotSupported;
                                break;

                            default:
                                Image = Resx.Images.Warning;
                                break;
                        }

                        #endregion

                        break;

                    case DiagnosticItem.Confirmation:
                        Image = Resx.Images.Success;
                        break;

                    case DiagnosticItem.ECM_Count:
                        // The per-item state comes from the report's DataItemStates entry for this
                        // item. Only Successful shows the ECM count; any other state shows Warning
                        // and keeps the previous Description.
                        if (report.DataItemStates[DiagnosticItem.ECM_Count] == DiagnosticItemState.Successful)
                        {
                            Image = Resx.Images.Success;
                            Description = report.EcmCount.ToString();
                        }
                        else
                        {
                            Image = Resx.Images.Warning;
                        }
                        break;

                    case DiagnosticItem.ErrorOrWarnLights:
                        // WWH-OBDII vehicles get the square lamp icon and all others the
                        // check-engine lamp; the state switch below may replace it.
                        Image = (report.OBDTypeCode == OBD_Type.WWH_OBDII) ? Resx.Images.SquareLampOn : Resx.Images.CheckEngineLamp;
                        Description = report.LampStatus;
                        // Cancelled and Failure replace both the icon and the text. None switches
                        // to the lamp-off icon but keeps LampStatus, and any other state keeps the
                        // lamp-on icon.
                        switch (report.EngineLampState)
                        {
                            case DiagnosticItemState.Cancelled:
                                Image = Resx.Images.Warning;
                                Description = AppResources.ReadCancelled;
                                break;

                            case DiagnosticItemState.Failure:
                                Image = Resx.Images.Warning;
                                Description = AppResources.EngineLampsUndetected;
                                break;

                            case DiagnosticItemState.None:
                                Image = (report.OBDTypeCode == OBD_Type.WWH_OBDII) ? Resx.Images.SquareLampOff : Resx.Images.CheckEngineLampOff;
                                break;
                        }
                        break;

                    case DiagnosticItem.StoredCount:
                        Image = Resx.Images.Success;
                        // When read successfully, zero codes keep Success, while one or more
                        // switch to Warning. Any other state shows the not-available text with the
                        // Success icon.
                        switch (report.RetrievedDTCsState)
                        {
                            case DiagnosticItemState.Successful:
                                int count = report.RetrievedDTCs.Count;
                                if (count == 0)
                                    Description = AppResources.NoStoredTroubleCodes;
                                else
                                {
                                    if (count == 1)
                                        Description = AppResources.OneStoredTroubleCode;
                                    else
                                        Description = string.Format(AppResources.MultipleStoredTroubleCodes, count);
                                    Image = Resx.Images.Warning;
                                }
                                break;

                            default:
                                Description = Diagnostics.ThemateDisService.Report.NotAvailable;
                                break;
                        }
                        break;

                    case DiagnosticItem.PendingCount:
                        Image = Resx.Images.Success;
                        // Unlike the stored and Dtcs rows, pending codes never change the icon
                        // from Success, whatever the count.
                        switch (report.PendingDTCsState)
                        {
                            case DiagnosticItemState.Successful:
                                int count = report.PendingDTCs.Count;
                                if (count == 0)
                                    Description = AppResources.NoPendingTroubleCodes;
                                else
                                {
                                    if (count == 1)
                                        Description = AppResources.OnePendingTroubleCode;
                                    else
                                        Description = string.Format(AppResources.MultiplePendingTroubleCodes, count);
                                }
                                break;

                            default:
                                Description = Diagnostics.ThemateDisService.Report.NotAvailable;
                                break;
                        }
                        break;

                    case DiagnosticItem.PermanentCount:
                        Image = Resx.Images.Success;
                        // Permanent codes also keep the Success icon at any count; only the text
                        // depends on the count.
                        switch (report.PermanentDTCsState)
                        {
                            case DiagnosticItemState.Successful:
                                int count = report.PermanentDTCs.Count;
                                if (count == 0)
                                    Description = AppResources.NoPermanentTroubleCodes;
                                else
                                {
                                    if (count == 1)
                                        Description = AppResources.OnePermanentTroubleCode;
                                    else
                                        Description = string.Format(AppResources.MultiplePermanentTroubleCodes, count);
                                }
                                break;

                            default:
                                Description = Diagnostics.ThemateDisService.Report.NotAvailable;
                                break;
                        }
                        break;

                    case DiagnosticItem.Dtcs:
                        Image = Resx.Images.Success;
                        // One or more trouble codes switch the icon to Warning, in the same way as
                        // the stored-codes row.
                        switch (report.TroubleCodesState)
                        {
                            case DiagnosticItemState.Successful:
                                int count = report.TroubleCodes.Count;
                                if (count == 0)
                                    Description = AppResources.NoTroubleCodes;
                                else
                                {
                                    if (count == 1)
                                        Description = AppResources.OneMoreTroubleCode;
                                    else
                                        Description = string.Format(AppResources.MultipleMoreTroubleCodes, count);
                                    Image = Resx.Images.Warning;
                                }
                                break;

                            default:
                                Description = Diagnostics.ThemateDisService.Report.NotAvailable;
                                break;
                        }
                        break;

                    case DiagnosticItem.MM_OTC:
                        Image = Resx.Images.Success;
                        break;

                    case DiagnosticItem.MonitorStatus:
                        Image = Resx.Images.Success;
                        Description = report.MonitorStates;
                        break;

                    case DiagnosticItem.Calibrations:
                        Image = Resx.Images.Success;
                        switch (report.CalibrationIdsState)
                        {
                            case DiagnosticItemState.Successful:
                                // A null preference counts as false. With the preference off and
                                // an empty ID string, the Successful branch changes nothing, so
                                // the row keeps Success and its previous Description.
                                if ((Preferences.ShowUnreportedCalidsAndCvns ?? false) || report.StringCalibrationIds.Length > 0)
                                {
                                    // The gate above checks the string's length, but the count
                                    // shown comes from the CalibrationIds array. Any count above
                                    // zero shows Warning.
                                    int count = report.CalibrationIds.Length;
                                    if (count == 0)
                                        Description = AppResources.NoCalibrationIds;
                                    else
                                    {
                                        if (count == 1)
                                            Description = AppResources.OneCalibrationId;
                                        else
                                            Description = string.Format(AppResources.MultipleCalibrationIds, count);
                                        Image = Resx.Images.Warning;
                                    }
                                }
                                break;

                            default:
                                Description = Diagnostics.ThemateDisService.Report.NotAvailable;
                                break;
                        }
                        break;

                    case DiagnosticItem.CalibVNs:
                        Image = Resx.Images.Success;
                        switch (report.CalibrationVerificationNumbersState)
                        {
                            case DiagnosticItemState.Successful:
                                // Same gate as the calibration row: a null preference counts as
                                // false, and with no CVN text the row keeps its previous
                                // Description.
                                if ((Preferences.ShowUnreportedCalidsAndCvns ?? false) || report.StringCalibrationVerificationNumbers.Length > 0)
                                {
                                    // The count is taken from the CVN array; one or more CVNs
                                    // switch the icon to Warning.
                                    int count = report.CalibrationVerificationNumbers.Length;
                                    if (count == 0)
                                        Description = AppResources.NoCVNs;
                                    else
                                    {
                                        if (count == 1)
                                            Description = AppResources.OneCVN;
                                        else
                                            Description = string.Format(AppResources.MultipleCVNs, count);
                                        Image = Resx.Images.Warning;
                                    }
                                }
                                break;

                            default:
                                Description = Diagnostics.ThemateDisService.Report.NotAvailable;
                                break;
                        }
                        break;

                    case DiagnosticItem.Extended_Recs:
                        Image = Resx.Images.Success;
                        switch (report.ExtendedPIDStatesState)
                        {
                            case DiagnosticItemState.Successful:
                                // Three outcomes: records present, requests sent with no records,
                                // or nothing requested. Only the first enables navigation.
                                if (report.ExtendedPIDStatesNumber > 0)
                                {
                                    // The text is the expand-selector text, one space, then the
                                    // report's summary string.
                                    Description = OffsetButton.ExpandSelector + " " +
                                        report.ExtendedPIDStatesSummaryString;

                                    // Only an exact match of the summary with this literal selects
                                    // the PinOff icon; every other summary shows Success.
                                    switch (report.ExtendedPIDStatesSummary)
                                    {

                                        case "ƨƨƨƨƨƨ":
                                            Image = Resx.Images.PinOff;
                                            break;

                                        default:
                                            Image = Resx.Images.Success;
                                            break;
                                    }

                                    HasNavigation = true;
                                }
                                else if (report.ExtendedRequestsSent)
                                {
                                    // Requests were sent but no records came back, so the status
                                    // is marked uncertain.
                                    Description = AppResources.StatusUnAvailable;
                                    Image = Resx.Images.NotSure;
                                }
                                else
                                {
                                    Description = AppResources.StatusNotRequested;
                                    Image = Resx.Images.Inactive;
                                }
                                break;

                            default:
                                Description = Diagnostics.ThemateDisService.Report.NotAvailable;
                                break;
                        }
                        break;

                    case DiagnosticItem.RatioOtc:
                        Image = Resx.Images.Success;
                        switch (report.OxygenTestResultsState)
                        {
                            case DiagnosticItemState.Successful:
                                // The text depends only on the count, from none to one to plural;
                                // the icon stays Success.
                                int count = report.OxygenTestResults.Count;
                                if (count == 0)
                                    Description = AppResources.NoOxygenSensorTests;
                                else if (count == 1)
                                    Description = AppResources.OneOxygenSensorTest;
                                else
                                    Description = string.Format(AppResources.MultipleOxygenSensorTests, count);
                                break;

                            default:
                                Description = Diagnostics.ThemateDisService.Report.NotAvailable;
                                break;
                        }
                        break;

                    case DiagnosticItem.Modules:
                        // Warning and not-available are the defaults; only a Successful ECM read
                        // replaces them with Success and a module count.
                        Description = Diagnostics.ThemateDisService.Report.NotAvailable;
                        Image = Resx.Images.Warning;
                        switch (report.ECMsState)
                        {
                            case DiagnosticItemState.Successful:
                                Image = Resx.Images.Success;
                                int count = report.ModuleIdentificationStatuses.Count;
                                if (count == 0)
                                    Description = AppResources.NoModulesReported;
                                else if (count == 1)
                                    Description = AppResources.OneModuleWithDtcs;
                                else
                                    Description = string.Format(AppResources.MultipleModulesWithDtcs, count);
                                break;

                            default:
                                break;
                        }
                        break;

                    case DiagnosticItem.CommandsSupported:
                        // The command rows copy the report's text as it is and always use the
                        // Success icon.
                        Image = Resx.Images.Success;
                        Description = report.NumberOfSupportedCommands;
                        break;

                    case DiagnosticItem.UnsupportedCommands:
                        Image = Resx.Images.Success;
                        Description = report.NumberOfUnsupportedCommands;
                        break;

                    case DiagnosticItem.BadCommands:
                        Image = Resx.Images.Success;
                        Description = report.NumberOfBadCommands;
                        break;

                    case DiagnosticItem.ElmCommands:
                        Image = Resx.Images.Success;
                        Description = report.NumberOfElmCommands;
                        break;

                    case DiagnosticItem.CommandHistory:
                        Image = Resx.Images.Success;
                        Description = report.CommandHistory;
                        break;

                    default:
                        break;
                }
            }
        }


    }
}
