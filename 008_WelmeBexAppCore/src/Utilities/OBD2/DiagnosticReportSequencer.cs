/*
 * Fills a DiagnosticReport by running one step per diagnostic item in a fixed sequence, each step
 * on a pool thread through Task.Run. The local read wrapper records each step's state in the
 * report and passes it to the view, while steps that share a source use locally cached trouble
 * codes, monitor status and vehicle information, so each source is fetched at most once per
 * successful read. The reading flag is set before the first step and cleared in finally. The
 * Report property and the completion event follow only when no exception leaves the method.
 */
using WelmeBex.OBD2;
using WelmeBex.OBD2.TroubleCodes;
using WelmeBex.Resources.General;
using WelmeBex.Utilities.Core;

namespace WelmeBex.Utilities.OBD2;

/// <summary>
/// Reads a diagnostic report from the vehicle step by step; the app holds one, shared by the
/// report's screen and the user's actions.
/// </summary>
public class DiagnosticReportSequencer(ScanTool scanTool)
{
    private bool isReadingDiagnosticReport;

    /// <summary>
    /// Raised when a read starts and when it ends.
    /// </summary>
    public event EventHandler? IsReadingReportChanged;

    public event EventHandler<DiagnosticReportCompleteEventArgs>? DiagnosticReportComplete;

    public bool IsReadingDiagnosticReport
    {
        get => isReadingDiagnosticReport;
        // Raises IsReadingReportChanged on every assignment, even when the value does not change.
        private set
        {
            isReadingDiagnosticReport = value;
            IsReadingReportChanged?.Invoke(this, EventArgs.Empty);
        }
    }

    /// <summary>
    /// The last report read; null before the first.
    /// </summary>
    public DiagnosticReport? Report { get; private set; }

    /// <summary>
    /// Reads each item of the report through the scan tool, in the order of
    /// <see cref="DiagnosticItem"/>, telling the view each item's data and the state of its read;
    /// an item whose read fails is marked failed and the rest are read.
    /// </summary>
    public async Task<DiagnosticReport> ReadDiagnosticReportAsync(IDiagnosticReportView view)
    {
        var report = new DiagnosticReport();
        IsReadingDiagnosticReport = true;
        try
        {
            ConnectionInformation connection = scanTool.Connection.ConnectionInformation;
            MonitorStatusInfoCollection? monitors = null;
            TroubleCodeGroup? codes = null;
            VehicleInformation? information = null;

            // Every value of the enum is reset to None first, so the view keeps no state from an
            // earlier read.
            foreach (DiagnosticItem item in Enum.GetValues<DiagnosticItem>())
                view.SetItemState(item, DiagnosticItemState.None);

            // A step that throws is logged and becomes Failure, so later steps still run.
            // OperationCanceledException is not caught: it leaves the method through finally,
            // skipping Report and the completion event.
            async Task read(DiagnosticItem item, Func<DiagnosticItemState> readItem)
            {
                DiagnosticItemState state;
                try
                {
                    state = await Task.Run(readItem);
                }
                catch (Exception ex) when (ex is not OperationCanceledException)
                {
                    scanTool.Logger.AddLog($"Diagnostic report: {item} not read: {ex.Message}");
                    state = DiagnosticItemState.Failure;
                }
                // DataItemStates is what the count tallies at the end add up. A step that also
                // writes its own state property, such as ScanToolState, gets the same value
                // recorded here.
                report.DataItemStates[item] = state;
                view.SetItemData(item, state, report);
            }

            DiagnosticItemState readCodes(Func<TroubleCodeGroup, IEnumerable<TroubleCode>> select, List<string> list)
            {
                // The ??= caches the group for the four code steps. If the read throws, codes
                // stays null and the next code step tries the read again.
                codes ??= scanTool.TroubleCodes.ReadTroubleCodes(new ReadCodeOptions { IncludeGenericOBD2 = true });
                list.AddRange(select(codes).Select(code => code.Code));
                return DiagnosticItemState.Successful;
            }

            DiagnosticItemState readMonitors(Action<MonitorStatusInfoCollection> use)
            {
                // Monitor status is cached the same way and shared by four steps. The use callback
                // runs before Any is checked, so it fills the report even when the result is
                // NotSupported.
                use(monitors ??= scanTool.TroubleCodes.ReadMonitorStatus());
                return monitors.Any ? DiagnosticItemState.Successful : DiagnosticItemState.NotSupported;
            }

            DiagnosticItemState readInformation(Action<VehicleInformation> use)
            {
                use(information ??= scanTool.Service09.ReadVehicleInformation());
                return DiagnosticItemState.Successful;
            }

            DiagnosticItemState done() => DiagnosticItemState.Successful;

            await read(DiagnosticItem.ScanIdentification, () =>
            {
                report.IsScanIdentificationSupported = scanTool.IsConnected;
                return report.ScanIdentificationState = scanTool.IsConnected ? DiagnosticItemState.Successful : DiagnosticItemState.Failure;
            });
            await read(DiagnosticItem.ScanTool, () =>
            {
                report.ScanToolDetected = connection.AdapterName;
                // A null or empty adapter name marks the tool as unknown.
                report.IsUnknownToolDetected = string.IsNullOrEmpty(connection.AdapterName);
                return report.ScanToolState = DiagnosticItemState.Successful;
            });
            // Copies the ScanTool step's state, so it depends on running after that step.
            await read(DiagnosticItem.OtherScanTools, () => report.ScanToolState);
            await read(DiagnosticItem.VehicleInterfaceDevice, () =>
            {
                report.VehicleInterfaceDevice = scanTool.Settings.InterfaceCommunicationType.ToString();
                return DiagnosticItemState.Successful;
            });
            await read(DiagnosticItem.IP, () =>
            {
                report.IsDeviceOnline = scanTool.IsConnected;
                return DiagnosticItemState.Optional;
            });
            await read(DiagnosticItem.MAC, () => DiagnosticItemState.Optional);
            await read(DiagnosticItem.SubVIN, () =>
            {
                // VIN and SubVIN get the same value, and a null VIN makes the item NotSupported.
                report.VIN = report.SubVIN = scanTool.Service09.ReadVin();
                return report.SubVIN == null ? DiagnosticItemState.NotSupported : DiagnosticItemState.Successful;
            });
            await read(DiagnosticItem.ElapsedTime, done);
            await read(DiagnosticItem.EcmDate, done);
            await read(DiagnosticItem.EcmScanToolDate, () =>
            {
                // The "g" format gives the short date and time in the current culture.
                report.StringEcmScanToolDate = DateTime.Now.ToString("g");
                return report.EcmScanToolDateState = DiagnosticItemState.Successful;
            });
            await read(DiagnosticItem.ObdStandardCode, () =>
            {
                report.ProtocolName = connection.GenericOBD2Protocol?.ToString();
                // A connection running OBD on UDS is reported as WWH_OBDII; any other is reported
                // as II.
                report.OBDTypeCode = connection.IsOBDonUDS ? OBD_Type.WWH_OBDII : OBD_Type.II;
                // The standard itself (PID 1C) is not read here.
                return report.ObdStandardCodeState = DiagnosticItemState.NotSupported;
            });
            await read(DiagnosticItem.Confirmation, done);
            await read(DiagnosticItem.ECM_Count, () => readMonitors(m => report.EcmCount = m.Count()));
            // Lists only ECUs that report at least one trouble code, each as its name and count,
            // for example "ECM: 2".
            await read(DiagnosticItem.Modules, () => report.ECMsState = readMonitors(m =>
                report.ModuleIdentificationStatuses.AddRange(from status in m
                                                             where status.NumberOfTroubleCodes > 0
                                                             select $"{status.EcuName}: {status.NumberOfTroubleCodes}")));
            // The lamp's state is Successful while it is on and None while it is off.
            report.EngineLampState = DiagnosticItemState.Failure;
            // EngineLampState is preset to Failure just above, and it keeps that value when the
            // monitor read throws.
            await read(DiagnosticItem.ErrorOrWarnLights, () => readMonitors(m =>
            {
                report.LampStatus = m.IsMILOn ? Strings.MILOnText : Strings.MILOffText;
                report.EngineLampState = m.IsMILOn ? DiagnosticItemState.Successful : DiagnosticItemState.None;
            }));
            // Joins only the tests marked available, giving text such as "A: ready, B: not ready".
            await read(DiagnosticItem.MonitorStatus, () => readMonitors(m =>
                report.MonitorStates = string.Join(", ", from status in m
                                                         from test in status.MonitorStatus.GetTests()
                                                         where test.IsAvailable
                                                         select $"{test.Name}: {(test.IsComplete ? "ready" : "not ready")}")));
            // Each code step selects one part of the shared group and appends the code strings to
            // the report's list, setting the matching state property.
            await read(DiagnosticItem.StoredCount, () => report.RetrievedDTCsState = readCodes(c => c.ConfirmedCodes, report.RetrievedDTCs));
            await read(DiagnosticItem.PendingCount, () => report.PendingDTCsState = readCodes(c => c.PendingCodes, report.PendingDTCs));
            await read(DiagnosticItem.PermanentCount, () => report.PermanentDTCsState = readCodes(c => c.PermanentCodes, report.PermanentDTCs));
            await read(DiagnosticItem.Dtcs, () => report.TroubleCodesState = readCodes(c => c.Codes, report.TroubleCodes));
            await read(DiagnosticItem.MM_OTC, done);
            await read(DiagnosticItem.RatioOtc, () =>
            {
                report.OxygenTestResults = scanTool.Service05.ReadTestResults().TestResults;
                return report.OxygenTestResultsState = DiagnosticItemState.Successful;
            });
            await read(DiagnosticItem.AnswerConversion, () =>
            {
                report.Mode6Results = scanTool.Service06.ReadTestResults().TestResults;
                return DiagnosticItemState.Successful;
            });
            await read(DiagnosticItem.Calibrations, () => report.CalibrationIdsState = readInformation(i =>
                report.CalibrationIds = i.CalibrationIds.Select(id => id.Value).ToArray()));
            await read(DiagnosticItem.CalibVNs, () => report.CalibrationVerificationNumbersState = readInformation(i =>
                report.CalibrationVerificationNumbers = i.CalibrationVerificationNumbers.Select(cvn => cvn.Value).ToArray()));
            await read(DiagnosticItem.Extended_Recs, () => report.ExtendedPIDStatesState = DiagnosticItemState.Successful);

            // The counts are of the items read above.
            int count(DiagnosticItemState state) => report.DataItemStates.Values.Count(s => s == state);
            // Counts only items already recorded, so an item is not in its own tally. For example,
            // if 20 earlier items were Successful, NumberOfSupportedCommands is "20".
            await read(DiagnosticItem.CommandsSupported, () => { report.NumberOfSupportedCommands = count(DiagnosticItemState.Successful).ToString(); return done(); });
            await read(DiagnosticItem.UnsupportedCommands, () => { report.NumberOfUnsupportedCommands = count(DiagnosticItemState.NotSupported).ToString(); return done(); });
            await read(DiagnosticItem.BadCommands, () => { report.NumberOfBadCommands = count(DiagnosticItemState.Failure).ToString(); return done(); });
            await read(DiagnosticItem.ElmCommands, () => DiagnosticItemState.Optional);
            await read(DiagnosticItem.CommandHistory, () => DiagnosticItemState.Optional);

            // Set only after every step has run, so Report never holds a half-built report.
            Report = report;
        }
        finally
        {
            // Runs even when an exception escapes, so listeners never see the flag left set.
            IsReadingDiagnosticReport = false;
        }
        // Raised after the flag is cleared, so handlers already see IsReadingDiagnosticReport as
        // false.
        DiagnosticReportComplete?.Invoke(this, new DiagnosticReportCompleteEventArgs(report));
        return report;
    }
}
