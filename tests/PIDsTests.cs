/*
 * Feeds raw mode 01 payloads to each SAE PID's converter and checks the decoded values, units and
 * PIDs. It also covers calculated and combination PIDs that derive a value from other decoded
 * responses, and a PID monitor run against the demo connection. The remaining tests parse and
 * evaluate user PID equations and save user PIDs to temporary folders. Static state is shared
 * between tests: CalculatedPID is initialized before its PIDs are used, and UserPIDManager is
 * uninitialized in each finally block so the next test starts empty.
 */
using WelmeBex.OBD2;
using WelmeBex.OBD2.Parameters;
using WelmeBex.OBD2.Parameters.Responses;
using WelmeBex.OBD2.Units;
using WelmeBex.Utilities;
using Xunit;
using FuelSystemStatus = WelmeBex.OBD2.Parameters.FuelSystemStatus;

namespace WelmeBex.Tests;

/// <summary>
/// Decodes mode 01 responses through the converters the SAE PID table gives each PID, and parses
/// and evaluates the equations of user PIDs.
/// </summary>
public class PIDsTests
{
    /// <summary>
    /// A fixed time, so each test can compare a response's Time with it.
    /// </summary>
    private static readonly DateTime Time = new DateTime(2024, 5, 1, 12, 0, 0);

    /// <summary>
    /// The data is the payload after the mode and PID bytes, so the comment "41 0C 1A F8" becomes
    /// the bytes 0x1A, 0xF8.
    /// </summary>
    private static PIDResult Decode(SAEPID pid, UnitSystem unitSystem, params byte[] data)
    {
        return pid.Converter.Convert(data, Time, unitSystem);
    }

    [Fact]
    public void EngineSpeedDecodesTwoBytesInQuarterRpm()
    {
        // 41 0C 1A F8
        PIDResponse response = Decode(PID.SAE.EngineRPM, UnitSystem.Metric, 0x1A, 0xF8).PIDResponse;

        // 0x1AF8 is 6904, and 6904 / 4 gives 1726 rpm.
        Assert.Equal(1726, response.Value);
        Assert.Equal("rpm", response.UnitName);
        Assert.Equal(Time, response.Time);
        Assert.Same(PID.SAE.EngineRPM, response.PID);
    }

    [Fact]
    public void CoolantTemperatureIsShownInCelsiusOrFahrenheit()
    {
        // 41 05 7B
        PIDResponse metric = Decode(PID.SAE.EngineCoolantTemp, UnitSystem.Metric, 0x7B).PIDResponse;
        PIDResponse english = Decode(PID.SAE.EngineCoolantTemp, UnitSystem.English, 0x7B).PIDResponse;

        // 0x7B is 123, and 123 - 40 gives 83 °C; in English units 83 * 9 / 5 + 32 gives 181.4 °F.
        Assert.Equal(83, metric.Value);
        Assert.Equal("°C", metric.UnitName);
        Assert.Equal(181.4, english.Value, 6);
        Assert.Equal("°F", english.UnitName);
    }

    [Fact]
    public void EngineLoadIsAPercentageOfFullScale()
    {
        // A * 100 / 255: 0xFF gives 100, and 0x66 (102) gives 40.
        Assert.Equal(100, Decode(PID.SAE.EngineLoad, UnitSystem.Metric, 0xFF).PIDResponse.Value, 6);
        Assert.Equal(40, Decode(PID.SAE.EngineLoad, UnitSystem.Metric, 0x66).PIDResponse.Value, 6);
    }

    [Fact]
    public void FuelTrimDecodesOneOrTwoBanks()
    {
        // (A - 128) * 100 / 128 per byte: 0x80 gives 0 and 0x90 (144) gives 12.5, reported under
        // the bank 3 PID; a single byte 0x70 (112) gives -12.5 and only one result.
        PIDResult both = Decode(PID.SAE.ShortTermFuelTrimBank1, UnitSystem.Metric, 0x80, 0x90);
        PIDResult one = Decode(PID.SAE.ShortTermFuelTrimBank1, UnitSystem.Metric, 0x70);

        Assert.Equal(2, both.Count);
        Assert.Equal(0, ((PIDResponse)both[0]).Value);
        Assert.Same(PID.SAE.ShortTermFuelTrimBank3, both[1].PID);
        Assert.Equal(12.5, ((PIDResponse)both[1]).Value);
        Assert.Equal(1, one.Count);
        Assert.Equal(-12.5, one.PIDResponse.Value);
    }

    [Fact]
    public void OxygenSensorGivesVoltageAndTrim()
    {
        // The voltage is A / 200, so 0x5A (90) gives 0.45 V; the trim is (B - 128) * 100 / 128, so
        // 0x60 (96) gives -25.
        PIDResult result = Decode(PID.SAE.OxygenSensor1Voltage, UnitSystem.Metric, 0x5A, 0x60);

        Assert.Same(PID.SAE.OxygenSensor1Voltage, result[0].PID);
        Assert.Equal(0.45, ((PIDResponse)result[0]).Value, 6);
        Assert.Equal("V", ((PIDResponse)result[0]).UnitName);
        Assert.Same(PID.SAE.OxygenSensor1ShortTermFuelTrim, result[1].PID);
        Assert.Equal(-25, ((PIDResponse)result[1]).Value);
    }

    [Fact]
    public void SupportedPIDsBitmapListsEachSlotOfTheSupportedPIDs()
    {
        // 41 00 08 18 00 01: PIDs 05, 0C, 0D and 20 are supported.
        var response = (SupportedPIDsPIDResponse)Decode(PID.SAE.SupportedPIDs0, UnitSystem.Metric, 0x08, 0x18, 0x00, 0x01).Response;

        // Each byte covers eight PIDs, most significant bit first: 0x08 is the fifth bit of the
        // first byte (PID 05), 0x18 covers 0C and 0D, and 0x01 is the last bit of the fourth byte
        // (PID 20).
        Assert.Equal(new PID[] { PID.SAE.EngineCoolantTemp, PID.SAE.EngineRPM, PID.SAE.VehicleSpeed, PID.SAE.SupportedPIDs1 }, response.PIDs);
    }

    [Fact]
    public void SupportByteGatesTheValuesThatFollowIt()
    {
        // 41 78 05 ...: exhaust gas temperature sensors 1 and 3 of bank 1, (A * 256 + B) / 10 - 40.
        PIDResult result = Decode(PID.SAE.ExhaustGasTemperatureBank1Sensor1, UnitSystem.Metric, 0x05, 0x12, 0x34, 0xFF, 0xFF, 0x01, 0x90, 0xFF, 0xFF);

        // Support byte 0x05 sets bits 0 and 2, so only sensors 1 and 3 are reported and the FF FF
        // pairs of sensors 2 and 4 are skipped. Sensor 1: 0x1234 = 4660, 466 - 40 = 426; sensor 3:
        // 0x0190 = 400, 40 - 40 = 0.
        Assert.Equal(new PID[] { PID.SAE.ExhaustGasTemperatureBank1SensorDataSupported, PID.SAE.ExhaustGasTemperatureBank1Sensor1, PID.SAE.ExhaustGasTemperatureBank1Sensor3 }, result.Responses.Select(r => r.PID));
        Assert.Equal(426, ((PIDResponse)result[1]).Value, 6);
        Assert.Equal(0, ((PIDResponse)result[2]).Value, 6);
    }

    [Fact]
    public void FuelSystemStatusGivesEachSystemsLoopState()
    {
        // 41 03 02 04: system 1 in closed loop, system 2 open loop for driving conditions; 41 03 08 alone.
        PIDResult both = Decode(PID.SAE.FuelSystem1Status, UnitSystem.Metric, 0x02, 0x04);
        PIDResult one = Decode(PID.SAE.FuelSystem1Status, UnitSystem.Metric, 0x08);

        // The second byte is reported under the fuel system 2 PID; a one-byte response yields a
        // single result for system 1.
        Assert.Equal(FuelSystemStatus.ClosedLoopNormalSensorFeedback, ((FuelSystemStatusPIDResponse)both[0]).FuelSystemStatus);
        Assert.Same(PID.SAE.FuelSystem2Status, both[1].PID);
        Assert.Equal(FuelSystemStatus.OpenLoopDueToDrivingConditions, ((FuelSystemStatusPIDResponse)both[1]).FuelSystemStatus);
        Assert.Equal(FuelSystemStatus.OpenLoopDueToSystemFailure, ((FuelSystemStatusPIDResponse)one.Response).FuelSystemStatus);
        Assert.Equal(1, one.Count);
    }

    [Fact]
    public void OxygenSensorsPresentListsTheSensorsOfEachBank()
    {
        // 41 13 13: bank 1 sensors 1 and 2, bank 2 sensor 1; 41 1D 13 in the four-bank layout.
        var twoBanks = (OxygenSensorsPresentPIDResponse)Decode(PID.SAE.OxygenSensorsPresent, UnitSystem.Metric, 0x13).Response;
        var fourBanks = (OxygenSensorsPresentPIDResponse2)Decode(PID.SAE.OxygenSensorsPresent2, UnitSystem.Metric, 0x13).Response;

        // 0x13 sets bits 0, 1 and 4. With four sensors per bank, bit 4 is bank 2 sensor 1; in the
        // layout for PID 1D, with two sensors per bank, the same bit is bank 3 sensor 1.
        Assert.Equal("Sensors: Bank 1 Sensor 1, Bank 1 Sensor 2, Bank 2 Sensor 1", twoBanks.ValueDescription);
        Assert.True(twoBanks.Bank2.Sensor1);
        Assert.False(twoBanks.Bank1.Sensor3);
        Assert.Equal(new[] { "Bank 1 Sensor 1", "Bank 1 Sensor 2", "Bank 3 Sensor 1" }, fourBanks.GetAvailableSensorLocations().Select(location => location.Description));
    }

    [Fact]
    public void SignedValuesAreReadInTwosComplement()
    {
        // Evaporative system vapour pressure, PID 32: signed (A * 256 + B) / 4 Pa.
        Assert.Equal(-1, Decode(PID.SAE.EvapSystemVaporPressure, UnitSystem.Metric, 0xFF, 0xFC).PIDResponse.Value);
        Assert.Equal(0, Decode(PID.SAE.EvapSystemVaporPressure, UnitSystem.Metric, 0x00, 0x00).PIDResponse.Value);
    }

    [Fact]
    public void ValuesOfAMultiValuePIDAreReadAtTheirPlaceAndWidth()
    {
        // 41 9A: A support, B charging state, C-D battery voltage in 1/64 V, E-F current in 0.1 A from -3276.8.
        byte[] data = { 0x0F, 0x00, 0x5A, 0x00, 0x80, 0x64 };

        // Both PIDs decode the same six bytes at their own offsets: C-D 0x5A00 = 23040, / 64 = 360
        // V; E-F 0x8064 = 32868, * 0.1 - 3276.8 = 10 A.
        Assert.Equal(360, Decode(PID.SAE.HybridEVBatterySystemVoltage, UnitSystem.Metric, data).PIDResponse.Value, 2);
        Assert.Equal(10, Decode(PID.SAE.HybridEVBatterySystemCurrent, UnitSystem.Metric, data).PIDResponse.Value, 6);
    }

    [Fact]
    public void AResponseOfTheWrongLengthIsRejected()
    {
        // Engine speed needs two data bytes, so one byte must raise OBDException instead of a
        // value.
        Assert.Throws<OBDException>(() => Decode(PID.SAE.EngineRPM, UnitSystem.Metric, 0x1A));
    }

    [Fact]
    public void CalculatedPIDsWorkOnTheDecodedResponsesOfTheirRequiredPIDs()
    {
        // The calculated PIDs in PID.Calculated are used only after this call gives them a scan
        // tool and settings.
        CalculatedPID.Initialize(new ScanTool(), new CalculatedPIDSettings());
        BoostCalculatedPID boost = PID.Calculated.Boost;

        // 41 0B 96 is 150 kPa in the manifold; until 41 33 64 (100 kPa) the nominal 101.3 kPa stands.
        PIDResponse first = boost.AddPIDResponse(Decode(PID.SAE.IntakeManifoldPressure, UnitSystem.Metric, 0x96).PIDResponse);
        // The barometric response is only stored and yields no boost value, but later manifold
        // readings are measured against it.
        Assert.Null(boost.AddPIDResponse(Decode(PID.SAE.BarometricPressure, UnitSystem.Metric, 0x64).PIDResponse));
        PIDResponse second = boost.AddPIDResponse(Decode(PID.SAE.IntakeManifoldPressure, UnitSystem.Metric, 0x96).PIDResponse);

        // The first reading subtracts the nominal 101.3 kPa (150 - 101.3 = 48.7); the second
        // subtracts the measured 100 kPa, giving 50.
        Assert.Equal(150 - 101.3, first.Value, 1);
        Assert.Equal(50, second.Value, 6);
        Assert.Equal(BoostCalculatedPID.BoostCalculationMethod.IntakeManifoldPressure, boost.CalculationMethod);
        Assert.Contains(PID.SAE.IntakeManifoldPressure, boost.GetRequiredPIDs());

        // Torque needs both the air flow (41 10 03 E8: 10 g/s) and the engine speed (41 0C 0F A0: 1000 rpm).
        EngineTorqueCalculatedPID torque = PID.Calculated.EngineTorque;
        // Air flow 0x03E8 = 1000, / 100 = 10 g/s; with no engine speed yet, there is no torque.
        Assert.Null(torque.AddPIDResponse(Decode(PID.SAE.MassAirFlowRate, UnitSystem.Metric, 0x03, 0xE8).PIDResponse));
        PIDResponse newtonMetres = torque.AddPIDResponse(Decode(PID.SAE.EngineRPM, UnitSystem.Metric, 0x0F, 0xA0).PIDResponse);
        // 10 g/s of air divided by 14.7 gives fuel in g/s, * 3600 per hour, / 453.59237 to pounds,
        // / 0.5, then * 0.745699872 from horsepower to kilowatts.
        double kilowatts = 10 / 14.7 * 3600 / 453.59237 / 0.5 * 0.745699872;
        // Torque is the power in watts divided by the angular speed: 1000 rpm is 1000 * 2π / 60
        // rad/s.
        Assert.Equal(kilowatts * 1000 / (1000 * 2 * Math.PI / 60), newtonMetres.Value, 6);
    }

    [Fact]
    public void ACombinationPIDWorksItsOperationsInOrderOnceItHasEachPIDsValue()
    {
        // The operations run in the order added on a running value: rpm is added, then 74, then
        // the result is divided by the speed.
        var pid = new CombinationUserPID("Revs per speed", 0x100, new WelmeBex.OBD2.Units.Units("rpm/(km/h)", "rpm/mph"), new UniqueId("revs-per-speed"));
        pid.AddOperation(new UserDefinedPIDOperation(MathOperation.Add, PID.SAE.EngineRPM));
        pid.AddOperation(new UserDefinedConstantOperation(MathOperation.Add, 74));
        pid.AddOperation(new UserDefinedPIDOperation(MathOperation.Divide, PID.SAE.VehicleSpeed));
        PIDResponse rpm = Decode(PID.SAE.EngineRPM, UnitSystem.Metric, 0x1A, 0xF8).PIDResponse;
        PIDResponse speed = PID.SAE.VehicleSpeed.Converter.Convert(new byte[] { 50 }, Time.AddSeconds(1), UnitSystem.Metric).PIDResponse;

        // No value comes out until every required PID has a response.
        Assert.Null(pid.AddPIDResponse(rpm));
        var value = Assert.IsType<ExternalPIDResponse>(pid.AddPIDResponse(speed));

        // (1726 + 74) / 50 km/h = 36; in English units the speed is 50 / 1.609344 ≈ 31.07 mph. The
        // time is taken from the speed response that completed the set.
        Assert.Equal(36, value.ValueMetric, 6);
        Assert.Equal(1800 / (50 / 1.609344), value.ValueEnglish, 6);
        Assert.Equal(Time.AddSeconds(1), value.Time);
        // A description of the value is what its XML holds.
        value.SetValueDescription("36 rpm/(km/h)");
        var xml = new System.Text.StringBuilder();
        // The XML declaration is omitted so the output is just the single element.
        using (var writer = System.Xml.XmlWriter.Create(xml, new() { OmitXmlDeclaration = true }))
            value.ToXml(writer, System.Globalization.CultureInfo.InvariantCulture);
        Assert.Equal("<CustomParameter Name=\"Revs per speed\" Value=\"36 rpm/(km/h)\" />", xml.ToString());

        // A copy is written out and read back, the PIDs it works on found again by their ids.
        CombinationUserPID copy = pid.Clone();
        // The copy must find the same PIDs again, in the same order, by their ids.
        Assert.Equal(new[] { PID.SAE.EngineRPM, PID.SAE.VehicleSpeed }, copy.GetRequiredPIDs());
        copy.AddPIDResponse(rpm);
        Assert.Equal(36, copy.AddPIDResponse(speed).ValueMetric, 6);
        // Reset drops the stored values, so speed alone yields nothing again.
        pid.Reset();
        Assert.Null(pid.AddPIDResponse(speed));

        // So are a fuel, a hybrid and a system PID, each by its own id.
        var others = new CombinationUserPID("Economy", 0x101, pid.Units, new UniqueId("economy"));
        // One PID from each of the fuel, hybrid and system groups must survive the clone as well.
        foreach (PID each in new PID[] { PID.Fuel.TotalFuelEconomy, PID.HybridEV.TotalElectricEnergyEconomy, PID.System.PidRefreshRate })
            others.AddOperation(new UserDefinedPIDOperation(MathOperation.Add, each));
        Assert.Equal(others.GetRequiredPIDs(), others.Clone().GetRequiredPIDs());
    }

    /// <summary>
    /// Settings for the monitor tests: no keep-alive, a 10 ms dwell time, no playback, and metric
    /// units.
    /// </summary>
    private sealed class MonitorSettings : WelmeBex.Utilities.Settings.IPIDMonitorInitialization, IUnitSystemProvider
    {
        public bool IsKeepAliveEnabled => false;
        public int DwellTimeMSec => 10;
        public bool SupportsDataPlayback => false;
        public UnitSystem UnitSystem => UnitSystem.Metric;
    }

    /// <summary>
    /// Needs the PIDs given, such as those chosen in the monitor's options, as a log of them does.
    /// </summary>
    internal sealed class Reader(Func<PID[]> pids) : WelmeBex.Utilities.IReadPIDs
    {
        /// <summary>
        /// The delegate is called on every read, so PIDs selected later are still picked up.
        /// </summary>
        public PID[] RequiredPIDs => pids();
        /// <summary>
        /// The accessors keep no handlers, so subscribers are never called.
        /// </summary>
        public event EventHandler RequiredPIDsChanged { add { } remove { } }
    }

    [Fact]
    public async Task TheMonitorWorksOutACalculatedPIDFromTheValuesItReadsForIt()
    {
        var scanTool = new ScanTool();
        // The demo mode connection answers requests without hardware.
        await scanTool.Connection.ConnectAsync(WelmeBex.OBD2.Communications.InterfaceCommunicationType.DemoMode, null);
        var settings = new MonitorSettings();
        var monitor = new WelmeBex.Utilities.PIDMonitor(scanTool, settings, settings);
        var arrived = new TaskCompletionSource<GenericPIDResponse>();
        // TrySetResult keeps only the first response; any later ones are ignored.
        monitor.NewPIDResponseArrived += (_, e) => arrived.TrySetResult(e.PIDResponse);
        // Only the calculated PID is selected, so the monitor has to read the PIDs it requires in
        // order to produce it.
        monitor.Options.SelectedPids.Add(PID.Calculated.AFRatioCommanded);

        await monitor.StartAsync(WelmeBex.Utilities.PollingMode.RealTimeCollection, new Reader(monitor.Options.SelectedPids.ToArray));
        // The ten-second limit makes the test fail rather than hang if no response arrives.
        var response = Assert.IsType<PIDResponse>(await arrived.Task.WaitAsync(TimeSpan.FromSeconds(10)));
        await monitor.StopEverything();

        // The emulated equivalence ratio swings from 30 to 80 raw, 0.0009 to 0.0024, times the
        // fuel's stoichiometric ratio (about 14.7).
        Assert.Same(PID.Calculated.AFRatioCommanded, response.PID);
        // 0.0009 * 14.7 ≈ 0.013 and 0.0024 * 14.7 ≈ 0.035, both inside 0.01 to 0.04.
        Assert.InRange(response.Value, 0.01, 0.04);
    }

    [Fact]
    public async Task TheMonitorReadsTheGpsPIDsFromTheAppsLastLocationFixBesideTheVehiclesWithTheirStatistics()
    {
        // A fake geolocation answers GetLocationAsync with a fixed fix.
        var device = Answers.Of<Microsoft.Maui.Devices.Sensors.IGeolocation>();
        Answers.For(device).Results["GetLocationAsync"] = new Microsoft.Maui.Devices.Sensors.Location(48.8584, 2.35);
        // SetDefault is non-public and static, so reflection installs the fake as the default; the
        // finally block sets it back to null.
        var setDefault = typeof(Microsoft.Maui.Devices.Sensors.Geolocation).GetMethod("SetDefault", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static)!;
        setDefault.Invoke(null, [device]);
        try
        {
            var scanTool = new ScanTool();
            await scanTool.Connection.ConnectAsync(WelmeBex.OBD2.Communications.InterfaceCommunicationType.DemoMode, null);
            var locations = new OBDFusion.Services.GeoLocationService();
            locations.Initialize();
            var settings = new MonitorSettings();
            var monitor = new WelmeBex.Utilities.PIDMonitor(scanTool, settings, settings, locations);
            var statistics = new WelmeBex.Utilities.PIDStatisticsCalculator(monitor);
            statistics.Start();
            var frame = new TaskCompletionSource<IReadOnlyList<GenericPIDResponse>>();
            // The frame event hands over every response of one polling pass, vehicle and GPS PIDs
            // together.
            monitor.PIDFrameCompleted += (_, e) => frame.TrySetResult(e.Responses);
            monitor.Options.SelectedPids.AddRange([PID.SAE.EngineRPM, PID.GPSLatitude, PID.GPSLongitude]);

            await monitor.StartAsync(WelmeBex.Utilities.PollingMode.RealTimeCollection, new Reader(monitor.Options.SelectedPids.ToArray));
            var responses = await frame.Task.WaitAsync(TimeSpan.FromSeconds(10));
            await monitor.StopEverything();

            // Leaving out the engine speed, the GPS PIDs must carry exactly the coordinates of the
            // fake fix.
            Assert.Equal([(PID.GPSLatitude, 48.8584), (PID.GPSLongitude, 2.35)], responses.Cast<PIDResponse>().Where(r => r.PID != PID.SAE.EngineRPM).Select(r => ((PID)r.PID, r.Value)));
            Assert.NotNull(statistics.GetStatistics(PID.SAE.EngineRPM));
            // With a single sample, the mean is that latitude, formatted to six decimals.
            Assert.Equal(48.8584.ToString("F6"), statistics.GetStatistics(PID.GPSLatitude)!.FormatMean());
        }
        finally
        {
            setDefault.Invoke(null, [null]);
        }
    }

    /// <summary>
    /// A PID's Min/Avg/Max start again when the unit it is shown in changes, also when a custom unit
    /// system is changed in place (Settings, Units, Speed: mph).
    /// </summary>
    [Fact]
    public void APIDsStatisticsStartAgainWhenTheUnitItIsShownInChanges()
    {
        // Start is expected to make exactly one call on the fake monitor; its first argument is
        // taken as the response handler and invoked directly.
        var monitor = Answers.Of<IPIDMonitor>();
        var statistics = new PIDStatisticsCalculator(monitor);
        statistics.Start();
        var arrived = (EventHandler<PIDResponseEventArgs>)Answers.For(monitor).Calls.Single().Args[0]!;
        UnitSystem custom = UnitSystem.Metric.ToCustom();
        arrived(monitor, new PIDResponseEventArgs(Decode(PID.SAE.VehicleSpeed, custom, 100).PIDResponse));
        // The custom unit system is changed in place, so the same object now reports speed in mph.
        custom.SetUnit(UnitGroups.Speed, UnitGroups.Speed.English.Descriptive);
        arrived(monitor, new PIDResponseEventArgs(Decode(PID.SAE.VehicleSpeed, custom, 50).PIDResponse));

        // The 100 km/h sample belongs to the old unit and is discarded. Only 50 km/h remains,
        // which is 50 / 1.609344 ≈ 31.07 mph.
        Assert.Equal(31.07, statistics.GetStatistics(PID.SAE.VehicleSpeed)!.Maximum, 2);
    }

    [Theory]
    [InlineData("((A*256)+B)/4", 1726)]
    [InlineData("A*256+B/4", 6718)]
    [InlineData("2^3^2", 512)]
    [InlineData("{A:3}+{B:7}", 2)]
    public void EquationsFollowPrecedenceAndAssociativity(string equation, double expected)
    {
        // A = 0x1A (26) and B = 0xF8 (248). 6904 / 4 = 1726; without the parentheses 6656 + 62 =
        // 6718; ^ groups to the right, giving 2^9 = 512 rather than 64; {A:3} and {B:7} are single
        // bits, both 1.
        Assert.Equal(expected, OBDFormula.Parse(equation).Evaluate(new byte[] { 0x1A, 0xF8 }), 6);
    }

    [Fact]
    public void EquationWithAFunctionAndAConditional()
    {
        OBDFormula formula = OBDFormula.Parse("Conditional(A:7, Abs(Int16((A*256)+B)), B*2)");

        // Bit 7 of 0xFF is set, so the first branch runs: Int16(0xFFFE) is -2 and Abs gives 2. Bit
        // 7 of 0x7F is clear, so B * 2 gives 0x3E * 2 = 0x7C.
        Assert.Equal(2, formula.Evaluate(new byte[] { 0xFF, 0xFE }));
        Assert.Equal(0x7C, formula.Evaluate(new byte[] { 0x7F, 0x3E }));
    }

    private static AdvancedUserPID UserPID(string equation, string id = "turbo-speed")
    {
        // The metric unit is rpm and the English unit is krpm with a factor of 0.001; "1234"
        // becomes the PID number 0x1234.
        return new AdvancedUserPID("Turbo speed", "Turbo speed", "Engine", "None", "7E0", "22", "1234", equation,
            "rpm", "krpm", 0.001, 0, new Bounds(0, 16000), 0, UpdatePriority.Unknown, new UniqueId(id));
    }

    [Fact]
    public void AUserPIDIsSavedLoadedAndDecodedThroughItsEquation()
    {
        // Each test uses its own temporary folder, which the finally block deletes.
        string folder = Directory.CreateTempSubdirectory().FullName;
        try
        {
            UserPIDManager.Initialize(folder);
            UserPIDManager.AddUserDefinedPID(UserPID("((A*256)+B)/4"));
            // Uninitializing and initializing again forces the PIDs to be read back from the
            // folder rather than from memory.
            UserPIDManager.Uninitialize();
            UserPIDManager.Initialize(folder);

            var pid = (AdvancedUserPID)UserPIDManager.Find(new UniqueId("turbo-speed"));
            PIDResponse metric = pid.Converter.Convert(new byte[] { 0x1A, 0xF8 }, Time, UnitSystem.Metric).PIDResponse;
            PIDResponse english = pid.Converter.Convert(new byte[] { 0x1A, 0xF8 }, Time, UnitSystem.English).PIDResponse;

            Assert.Equal("Engine", pid.Category);
            Assert.Equal(0x1234, pid.Number);
            Assert.Equal(1726, metric.Value);
            Assert.Equal("rpm", metric.UnitName);
            // English units scale 1726 rpm by 0.001, giving 1.726 krpm.
            Assert.Equal(1.726, english.Value, 6);
            Assert.Equal("krpm", english.UnitName);
        }
        finally
        {
            UserPIDManager.Uninitialize();
            Directory.Delete(folder, true);
        }
    }

    [Fact]
    public void UserPIDsOfOneNameAreSavedLoadedAndDeletedEachOnItsOwn()
    {
        string folder = Directory.CreateTempSubdirectory().FullName;
        try
        {
            // A file named by the PID's name, as PIDs were saved before, next to a PID of that name,
            // and a file of an older format version, which is skipped.
            UserPIDManager.ExportUserDefinedPID(UserPID("A"), folder);
            // This file is written by hand to stand for an older format, which loading is expected
            // to skip.
            File.WriteAllBytes(Path.Combine(folder, "Old" + UserPIDManager.FileExtension), [1, (byte)'3']);
            UserPIDManager.Initialize(folder);
            // A second PID with the same name but its own id, so each must be stored separately.
            UserPIDManager.AddUserDefinedPID(UserPID("B", "turbo-speed-2"));
            UserPIDManager.Uninitialize();
            UserPIDManager.Initialize(folder);

            // Both PIDs load and the old-format file adds none.
            Assert.Equal(2, UserPIDManager.UserDefinedPIDs.Count());
            Assert.True(UserPIDs.I.TrySaveToDisk());
            // Saving must leave the skipped file in place.
            Assert.True(File.Exists(Path.Combine(folder, "Old" + UserPIDManager.FileExtension)));
            UserPIDManager.RemoveUserDefinedPID(UserPIDManager.Find(new UniqueId("turbo-speed")));
            UserPIDManager.Uninitialize();
            UserPIDManager.Initialize(folder);

            // Only the PID whose id was not removed is loaded back.
            Assert.Equal("B", ((AdvancedUserPID)Assert.Single(UserPIDManager.UserDefinedPIDs)).Formula.Equation);
        }
        finally
        {
            UserPIDManager.Uninitialize();
            Directory.Delete(folder, true);
        }
    }

    [Theory]
    [InlineData("((A*256)+B/4")]
    [InlineData("A*256)+B")]
    [InlineData("A+")]
    [InlineData("Abs(A, B)")]
    [InlineData("A $ B")]
    [InlineData("")]
    public void AMalformedEquationIsRejected(string equation)
    {
        // The cases are unbalanced parentheses, a trailing operator, Abs with two arguments and an
        // unknown symbol; each must throw on construction and fail validation with a message.
        Assert.Throws<FormatException>(() => UserPID(equation));
        Assert.False(OBDFormula.IsValid(equation, out string message));
        Assert.False(string.IsNullOrEmpty(message));
    }
}
