using WelmeBex.DtcDatabase;
using WelmeBex.OBD2;
using WelmeBex.OBD2.Communications;
using WelmeBex.OBD2.Communications.Drivers.WiFi;
using WelmeBex.OBD2.Parameters;
using WelmeBex.OBD2.Responses;
using WelmeBex.OBD2.TroubleCodes;
using WelmeBex.OBD2.Units;
using Xunit;
using Elm327StandIn = WelmeBex.Tests.ConnectionTests.Elm327StandIn;

namespace WelmeBex.Tests;

/// <summary>
/// Trouble codes and their descriptions, clearing them, the readiness monitors, the on-board
/// monitoring test results and the vehicle information, read over Wi-Fi from the ELM327 stand-in.
/// </summary>
public class TroubleCodesTests
{
    private static async Task<ScanTool> ConnectAsync(Elm327StandIn adapter)
    {
        var scanTool = new ScanTool();
        // The adapter listens on the local machine on a port it picked, which the test reads from
        // adapter.Port.
        await scanTool.Connection.ConnectAsync(InterfaceCommunicationType.Wifi, new WifiSettings { Host = "127.0.0.1", Port = adapter.Port });
        return scanTool;
    }

    private static TroubleCodeGroup ReadCodes(ScanTool scanTool)
    {
        // IncludeGenericOBD2 asks for the generic OBD-II codes that these adapters are set up
        // with.
        return scanTool.TroubleCodes.ReadTroubleCodes(new ReadCodeOptions { IncludeGenericOBD2 = true });
    }

    [Fact]
    public async Task StoredAndPendingCodesAreReadWithTheirDescriptionsAndCleared()
    {
        // Two stored codes, one pending code and the engine off, so that the clear at the end is
        // accepted; using stops the adapter when the test ends.
        using var adapter = Elm327StandIn.Start("--stored", "P0301,P0420", "--pending", "P0171", "--engine-running", "false");
        var scanTool = await ConnectAsync(adapter);

        var codes = ReadCodes(scanTool);

        // The confirmed codes come back in the order they were stored, each with its description
        // from the database.
        Assert.Equal(new[] { ("P0301", "Cylinder 1 Misfire Detected"), ("P0420", "Catalyst System Efficiency Below Threshold (Bank 1)") },
            codes.ConfirmedCodes.Select(code => (code.Code, code.Description)));
        var pending = Assert.Single(codes.PendingCodes);
        Assert.Equal(("P0171", "System Too Lean (Bank 1)"), (pending.Code, pending.Description));
        // TotalCodes counts the two confirmed codes and the one pending code.
        Assert.Equal(3, codes.TotalCodes);
        // All codes come from the single ECU at 07E8.
        Assert.Equal("07E8", Assert.Single(codes.Codes.Select(code => code.ECU).Distinct()));

        // ClearTroubleCodes returns the refusals it got, so an empty result means the clear was
        // accepted.
        Assert.Empty(scanTool.TroubleCodes.ClearTroubleCodes(new ClearCodeOptions { IncludeGenericOBD2 = true }));

        Assert.False(ReadCodes(scanTool).HasCodes);
    }

    [Fact]
    public async Task OnTheKLineCodesAreReadThreeAMessageWithoutACount()
    {
        // On the kwp-fast bus, four codes do not fit in one message at three per message, so the
        // read spans two messages without a count byte.
        using var adapter = Elm327StandIn.Start("--bus", "kwp-fast", "--stored", "P0133,P0301,P0420,C0035");
        var scanTool = await ConnectAsync(adapter);

        Assert.Equal(new[] { "P0133", "P0301", "P0420", "C0035" }, ReadCodes(scanTool).ConfirmedCodes.Select(code => code.Code));
    }

    [Theory]
    [InlineData(new byte[] { 0x03, 0x01 }, "P0301", TroubleCodeType.PowerTrain, "Cylinder 1 Misfire Detected")]
    [InlineData(new byte[] { 0x40, 0x35 }, "C0035", TroubleCodeType.Chassis, "Left Front Wheel Speed Sensor Circuit")]
    [InlineData(new byte[] { 0x90, 0x00 }, "B1000", TroubleCodeType.Body, "ECU Malfunction")]
    [InlineData(new byte[] { 0xC1, 0x00, 0x87 }, "U0100", TroubleCodeType.Network, "Lost Communication With ECM/PCM \"A\" - Missing Message")]
    [InlineData(new byte[] { 0x12, 0x34 }, "P1234", TroubleCodeType.PowerTrain, null)]
    public void CodesDecodeFromTheirBytesAndTakeTheirDescriptionFromTheDatabase(byte[] bytes, string code, TroubleCodeType type, string? description)
    {
        // Built with null for both arguments; the expected descriptions come from the provider's
        // own database.
        using var descriptionProvider = new DtcDescriptionProvider(null, null);

        // Two bytes are given the OBD2 type and the three-byte case None, and the expected
        // CodeType is still decoded from the bytes.
        var troubleCode = new TroubleCode(TroubleCodeStatus.Stored, bytes.Length == 2 ? TroubleCodeType.OBD2 : TroubleCodeType.None, bytes, null, descriptionProvider);

        // P1234 expects a null description, since it is not in the database.
        Assert.Equal((code, type, description), (troubleCode.Code, troubleCode.CodeType, troubleCode.Description));
    }

    [Fact]
    public async Task AClearRefusedWhileTheEngineRunsReportsConditionsNotCorrectAndTheScreenSaysWhy()
    {
        // With the engine running, the adapter refuses the clear.
        using var adapter = Elm327StandIn.Start("--stored", "P0301", "--engine-running", "true");
        var scanTool = await ConnectAsync(adapter);

        var refusal = Assert.Single(scanTool.TroubleCodes.ClearTroubleCodes(new ClearCodeOptions { IncludeGenericOBD2 = true }));

        // Mode 0x04 is the OBD-II service that clears trouble codes.
        Assert.Equal(0x04, refusal.Mode);
        Assert.Equal(NegativeResponseCode.ConditionsNotCorrectOrRequestSequenceError, refusal.ResponseCode);
        // The refused clear leaves the stored code in place.
        Assert.Equal("P0301", Assert.Single(ReadCodes(scanTool).Codes).Code);

        var dialogs = Answers.Of<WelmeBex.AppCore.Services.IDialogService>();
        await ViewModelsDiagnosticsTests.TroubleCodes(scanTool, dialogs, Answers.Of<WelmeBex.AppCore.Services.INavigationService>()).ClearCodesCommand.ExecuteAsync(null);
        // The last dialog call's second argument is the message, which must be the engine-running
        // warning.
        Assert.Equal(WelmeBex.Resources.General.Strings.ClearTroubleCodesEngineRunningWarning, Answers.For(dialogs).Calls.Last().Args[1]);
    }

    [Fact]
    public async Task TheFreezeFrameHoldsTheCodeThatStoredItAndItsValues()
    {
        // The freeze frame holds the given engine speed and coolant temperature.
        using var adapter = Elm327StandIn.Start("--stored", "P0301,P0420", "--rpm", "1726", "--coolant", "83");
        var scanTool = await ConnectAsync(adapter);

        // Only one frame is stored, though two codes are present.
        var frame = Assert.Single(scanTool.FreezeFrame.ReadFreezeFrames().Frames);

        Assert.Equal(("P0301", "Cylinder 1 Misfire Detected"), (frame.TroubleCode.Code, frame.TroubleCode.Description));
        // The frame's data is filtered to PID responses to find the engine speed; the coolant
        // temperature below is found the same way.
        Assert.Equal(1726, frame.Data.Select(result => result.Response).OfType<WelmeBex.OBD2.Parameters.Responses.PIDResponse>().Single(response => response.PID == PID.SAE.EngineRPM).Value);
        Assert.Equal(83, frame.Data.Select(result => result.Response).OfType<WelmeBex.OBD2.Parameters.Responses.PIDResponse>().Single(response => response.PID == PID.SAE.EngineCoolantTemp).Value);
    }

    [Fact]
    public async Task TheEmulatedAdapterGivesItsFreezeFrameAndTestResults()
    {
        var scanTool = new ScanTool();
        await scanTool.Connection.ConnectAsync(InterfaceCommunicationType.DemoMode, null);

        // Demo mode gives one frame, for P0111, with a coolant value of 180.
        var frame = Assert.Single(scanTool.FreezeFrame.ReadFreezeFrames().Frames);
        Assert.Equal("P0111", frame.TroubleCode.Code);
        Assert.Equal(180, frame.Data.Select(result => result.Response).OfType<WelmeBex.OBD2.Parameters.Responses.PIDResponse>().Single(response => response.PID == PID.SAE.EngineCoolantTemp).Value);
        // Only the OBDMID results are kept, and the three are checked in the order they are read.
        var results = scanTool.Service06.ReadTestResults().OfType<OBDMIDResult>().ToList();
        Assert.Equal(new[] { OBDMID.ExhaustGasMonitorBank1Sensor1, OBDMID.ExhaustGasMonitorBank1Sensor1, OBDMID.CatalystMonitorBank1 }, results.Select(result => result.OBDMID));
        Assert.Equal(("449.692", "mV"), (results[0].Value, results[0].Units));

        scanTool.TroubleCodes.ClearTroubleCodes(new ClearCodeOptions { IncludeGenericOBD2 = true });
        // Clearing the codes also removes the freeze frame.
        Assert.Empty(scanTool.FreezeFrame.ReadFreezeFrames().Frames);
    }

    [Fact]
    public async Task ReadinessMonitorsAndTheMilAreReadFromPid01()
    {
        using var adapter = Elm327StandIn.Start("--stored", "P0301,P0420");
        var scanTool = await ConnectAsync(adapter);

        // One monitor status comes back, from the single ECU.
        var monitorStatus = Assert.Single(scanTool.TroubleCodes.ReadMonitorStatus());

        // The MIL is on, and the count matches the two stored codes.
        Assert.True(monitorStatus.IsMILOn);
        Assert.Equal(2, monitorStatus.NumberOfTroubleCodes);
        var monitors = Assert.IsType<MonitorStatus01>(monitorStatus.MonitorStatus);
        Assert.False(monitors.IsCompressionEngine);
        Assert.Equal(TestStatus.StatusValue.Complete, monitors.CatalystOrNMHCCatalyst.Status);
        Assert.Equal(TestStatus.StatusValue.Complete, monitors.EvaporativeSystem.Status);
        Assert.Equal(TestStatus.StatusValue.NotAvailable, monitors.SecondaryAirOrBoostPressureSystem.Status);
        // The strictest standard passes, since no monitor is incomplete.
        Assert.True(monitors.IsReady(EmissionsReadiness.ReadinessStandards.Single(standard => standard.Name == "All monitors complete"), new List<string>()));
    }

    [Fact]
    public void ACompressionEngineIsReadyWhenNoMoreRequiredMonitorsAreIncompleteThanTheStandardAllows()
    {
        // PID 01: no MIL; compression engine with its continuous tests complete; NMHC catalyst,
        // exhaust gas sensor and EGR supported, the exhaust gas sensor incomplete.
        var response = (WelmeBex.OBD2.Parameters.Responses.MonitorStatusInfoPIDResponse)PID.SAE.MonitorStatusSinceCodesCleared01.Converter
            .Convert(new byte[] { 0x00, 0x0F, 0xA1, 0x20 }, DateTime.Now, UnitSystem.Metric).Response;
        var monitors = Assert.IsType<MonitorStatus01>(response.MonitorStatusInfo.MonitorStatus);
        // IsReady fills this list with the names of the monitors that keep the engine from being
        // ready.
        var notReady = new List<string>();

        Assert.True(monitors.IsCompressionEngine);
        // The strictest standard fails, and the exhaust gas sensor is the only monitor listed.
        Assert.False(monitors.IsReady(EmissionsReadiness.ReadinessStandards.Single(standard => standard.Name == "All monitors complete"), notReady));
        Assert.Equal(new[] { "Exhaust Gas Sensor" }, notReady);
        // The EPA 2001-and-newer standard still passes with that one monitor incomplete.
        Assert.True(monitors.IsReady(EmissionsReadiness.ReadinessStandards.Single(standard => standard.Name == "EPA, model years 2001 and newer"), new List<string>()));
        // For a compression engine, the catalyst monitor is named NMHC Catalyst.
        Assert.Equal("NMHC Catalyst", monitors.CatalystOrNMHCCatalyst.Name);
        Assert.Equal(TestStatus.StatusValue.NotAvailable, monitors.EvaporativeSystem.Status);
    }

    [Fact]
    public async Task AMonitorTestResultIsScaledByItsUnitAndScalingId()
    {
        // Catalyst monitor bank 1, test 81, unit and scaling ID 16 (0.1 °C, offset -40): 1000 is 60 °C.
        using var adapter = Elm327StandIn.Start("--tests", "21/81/16=1000/400/1400");
        var scanTool = await ConnectAsync(adapter);

        var result = Assert.IsType<OBDMIDResult>(Assert.Single(scanTool.Service06.ReadTestResults()));

        Assert.Equal(OBDMID.CatalystMonitorBank1, result.OBDMID);
        Assert.Equal(("60", "0", "100", "°C"), (result.Value, result.Min, result.Max, result.Units));
        // 60 °C lies between 0 and 100, so the test passes.
        Assert.True(result.Passed);
        // Setting the unit system converts the shown value: 60 × 9 / 5 + 32 = 140 °F.
        result.UnitSystem = UnitSystem.English;
        Assert.Equal(("140", "°F"), (result.Value, result.Units));
    }

    [Fact]
    public async Task TheVinIsReadFromService09()
    {
        using var adapter = Elm327StandIn.Start("--vin", "1HGCM82633A004352");
        var scanTool = await ConnectAsync(adapter);

        // The VIN comes back exactly as the adapter was given it.
        Assert.Equal("1HGCM82633A004352", scanTool.Service09.ReadVin());
    }
}
