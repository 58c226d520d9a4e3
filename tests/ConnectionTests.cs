/*
 * Tests ScanTool connections from end to end, against the DemoMode emulated adapter and over Wi-Fi
 * against Elm327StandIn, a separate dotnet process. That process is started with the vehicle state
 * it should report and is killed when disposed. Each test builds its own ScanTool and connects
 * through its Connection. It then reads PIDs, vehicle messages or status, and checks the values
 * and the protocol the connection found. Failure tests check the ConnectionFailureReason carried
 * by ConnectionFailureException, and that the scan tool ends disconnected.
 */
using System.Diagnostics;
using System.Reflection;
using System.Net;
using System.Net.Sockets;
using WelmeBex.OBD2;
using WelmeBex.OBD2.Communications;
using WelmeBex.OBD2.Communications.Drivers.Bluetooth;
using WelmeBex.OBD2.Communications.Drivers.BluetoothLE;
using WelmeBex.OBD2.Communications.Drivers.WiFi;
using WelmeBex.OBD2.Messages;
using WelmeBex.OBD2.Parameters;
using Xunit;

namespace WelmeBex.Tests;

/// <summary>
/// Connecting a ScanTool to the emulated adapter and, over Wi-Fi, to the ELM327 stand-in, and
/// reading values through the connection.
/// </summary>
public class ConnectionTests
{
    /// <summary>
    /// Engine RPM read through the scan tool's PID read, decoded by the PID's converter.
    /// </summary>
    private static double ReadEngineRpm(ScanTool scanTool)
    {
        // The unit is checked before the value is returned, so a read decoded by the wrong
        // converter fails here.
        var rpm = scanTool.PIDs.ReadSaePid(PID.SAE.EngineRPM).PIDResponse;
        Assert.Equal("rpm", rpm.UnitName);
        return rpm.Value;
    }

    [Fact]
    public async Task EmulatedAdapterConnectsAndAnswersEngineRpm()
    {
        var scanTool = new ScanTool();
        var events = new List<string>();
        // The two handlers record the events in the order they are raised.
        scanTool.BeforeConnecting += (sender, e) => events.Add($"connecting {e.InterfaceCommunicationType}");
        scanTool.AfterConnectionChanged += (sender, e) => events.Add($"connected {e.Connected}");

        await scanTool.Connection.ConnectAsync(InterfaceCommunicationType.DemoMode, null);

        // Exactly two events: BeforeConnecting first, then AfterConnectionChanged with Connected
        // true.
        Assert.Equal(new[] { "connecting DemoMode", "connected True" }, events);
        Assert.True(scanTool.IsConnected);
        Assert.Equal(CommunicationProtocol.ISO15765_4CAN_11_500, scanTool.Connection.ConnectionInformation.GenericOBD2Protocol);
        // The simulated raw RPM swings between 700 and 3200.
        Assert.InRange(ReadEngineRpm(scanTool), 175, 800);
    }

    [Fact]
    public async Task ConnectingReadsTheSupportedPIDsOfEachEcu()
    {
        var scanTool = new ScanTool();
        // Support is not known before any connection.
        Assert.False(scanTool.PIDs.HasPIDSupport);

        await scanTool.Connection.ConnectAsync(InterfaceCommunicationType.DemoMode, null);

        Assert.True(scanTool.PIDs.HasPIDSupport);
        Assert.Contains(PID.SAE.EngineRPM, scanTool.PIDs.SupportedPIDs);
        Assert.Contains(PID.SAE.AcceleratorPedalPositionF, scanTool.PIDs.SupportedPIDs);
        Assert.DoesNotContain(PID.SAE.FuelPressure, scanTool.PIDs.SupportedPIDs);
        Assert.DoesNotContain(PID.SAE.SupportedPIDs1, scanTool.PIDs.SupportedPIDs);
        // Disconnecting clears the support that was read when connecting.
        scanTool.Connection.Disconnect();
        Assert.False(scanTool.PIDs.HasPIDSupport);
    }

    [Fact]
    public async Task EmulatedAdapterClearsItsCodesOnMode04()
    {
        var scanTool = new ScanTool();
        await scanTool.Connection.ConnectAsync(InterfaceCommunicationType.DemoMode, null);

        // ReadVehicleData answers one Data entry holding one byte array. Mode 07 is read before
        // and after mode 04, and the second answer is two bytes instead of six.
        Assert.Equal(new byte[] { 0x47, 0x02, 0x0a, 0xaa, 0x0b, 0xbb }, Assert.Single(Assert.Single(scanTool.ReadVehicleData(new VehicleMessage(0x07)).Data).Value));
        // Its answer is not checked; only its effect on the following mode 07 read is.
        scanTool.ReadVehicleData(new VehicleMessage(0x04));

        Assert.Equal(new byte[] { 0x47, 0x00 }, Assert.Single(Assert.Single(scanTool.ReadVehicleData(new VehicleMessage(0x07)).Data).Value));
    }

    [Fact]
    public async Task WifiConnectsToTheElm327StandInAndReadsItsEngineRpm()
    {
        // Vehicle state is passed as command-line arguments; this adapter reports 1726 rpm and a
        // speed of 50.
        using var adapter = Elm327StandIn.Start("--rpm", "1726", "--speed", "50");
        var scanTool = new ScanTool();

        // Port is the one the process reported after binding port 0.
        await scanTool.Connection.ConnectAsync(InterfaceCommunicationType.Wifi, new WifiSettings { Host = "127.0.0.1", Port = adapter.Port });

        Assert.True(scanTool.IsConnected);
        Assert.Equal(CommunicationProtocol.ISO15765_4CAN_11_500, scanTool.Connection.ConnectionInformation.GenericOBD2Protocol);
        // An exact value, unlike the DemoMode range, since the rpm is fixed on the process's
        // command line.
        Assert.Equal(1726, ReadEngineRpm(scanTool));
        // The adapter's input voltage (ATRV), read through the adapter voltage PID.
        var voltage = ((WelmeBex.OBD2.Communications.Adapters.ElmCommunicator)scanTool.Communicator).ReadInputVoltage();
        // The tuple checks the voltage the process answers and that it is tagged with the adapter
        // voltage PID.
        Assert.Equal((12.6, PID.Adapter.AdapterVoltage), (voltage.Value, voltage.PID));
        scanTool.Disconnect();
        Assert.False(scanTool.IsConnected);
    }

    [Fact]
    public async Task WifiFallsBackToAnIsoProfileWhenTheSearchFindsNoVehicle()
    {
        // An ISO 9141-2 ECU that answers a five-baud initialization at address 7A only.
        using var adapter = Elm327StandIn.Start("--bus", "iso9141", "--init-address", "7A", "--rpm", "1726");
        var scanTool = new ScanTool();

        await scanTool.Connection.ConnectAsync(InterfaceCommunicationType.Wifi, new WifiSettings { Host = "127.0.0.1", Port = adapter.Port });

        // The search finds no vehicle, so the connection falls back to the ISO profile whose
        // initialization address matches. Assert.Same checks for that very profile instance.
        Assert.Equal(CommunicationProtocol.ISO9141_2, scanTool.Connection.ConnectionInformation.GenericOBD2Protocol);
        Assert.Same(ConnectionProfiles.ISO4800BaudInitAddress7A, scanTool.Connection.ConnectionInformation.ConnectionProfile);
        // A read after the fallback shows that values are decoded over the K-line connection.
        Assert.Equal(1726, ReadEngineRpm(scanTool));
    }

    [Fact]
    public async Task ConnectionTestTellsAnAdapterWithoutAVehicleFromNoAdapter()
    {
        // A K-line ECU at an initialization address that no fallback profile uses.
        using var adapter = Elm327StandIn.Start("--bus", "iso9141", "--init-address", "55");
        var scanTool = new ScanTool();

        // TestConnectionAsync reports the adapter and the vehicle separately, and does not throw
        // on the vehicle's failure.
        var results = await scanTool.Connection.TestConnectionAsync(InterfaceCommunicationType.Wifi, new WifiSettings { Host = "127.0.0.1", Port = adapter.Port });

        Assert.True(results.InterfaceResult.DidConnect);
        Assert.False(results.VehicleResult.DidConnect);
        // The vehicle's failure is kept as an Error of type ConnectionFailureException, whose
        // reason is that no OBD2-compliant ECU was found.
        Assert.Equal(ConnectionFailureReason.NoOBD2CompliantECUsFound, Assert.IsType<ConnectionFailureException>(results.VehicleResult.Error).Reason);
        // The test connection leaves the scan tool disconnected even though the adapter answered.
        Assert.False(scanTool.IsConnected);
    }

    [Fact]
    public async Task WifiReassemblesTheMultiFrameVinAndReportsARefusal()
    {
        using var adapter = Elm327StandIn.Start("--vin", "1HGCM82633A004352", "--stored", "P0301");
        var scanTool = new ScanTool();
        await scanTool.Connection.ConnectAsync(InterfaceCommunicationType.Wifi, new WifiSettings { Host = "127.0.0.1", Port = adapter.Port });

        // Mode 09 request 02. The VIN spans several frames, and the reassembled answer is one byte
        // array in one Data entry.
        var vin = Assert.Single(Assert.Single(scanTool.ReadVehicleData(new VehicleMessage(0x09, 0x02)).Data).Value);
        // The first three bytes of that array are skipped and the rest is read as ASCII, which
        // must equal the VIN the process was given.
        Assert.Equal("1HGCM82633A004352", System.Text.Encoding.ASCII.GetString(vin[3..]));

        // The engine runs, so clearing codes is refused with 7F 04 22.
        var refusal = scanTool.ReadVehicleData(new VehicleMessage(0x04));
        // A refusal sets no data; the negative response is kept apart, in NegativeResponses.
        Assert.False(refusal.HasData);
        Assert.Equal(new byte[] { 0x7F, 0x04, 0x22 }, Assert.Single(refusal.Data.NegativeResponses).Value);
    }

    [Fact]
    public async Task WifiToAPortWhereNothingListensFailsWithItsReason()
    {
        // Binding port 0 makes the system choose a free port. Stopping the listener leaves nothing
        // listening on that port when the scan tool connects.
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        var port = ((IPEndPoint)listener.LocalEndpoint).Port;
        listener.Stop();
        var scanTool = new ScanTool();

        var failure = await Assert.ThrowsAsync<ConnectionFailureException>(() =>
            scanTool.Connection.ConnectAsync(InterfaceCommunicationType.Wifi, new WifiSettings { Host = "127.0.0.1", Port = port }));

        Assert.Equal(ConnectionFailureReason.WiFiUnableToEstablishAConnection, failure.Reason);
        Assert.False(scanTool.IsConnected);
    }

    [Fact]
    public async Task WifiWithoutAHostFailsWithoutConnecting()
    {
        var scanTool = new ScanTool();

        var failure = await Assert.ThrowsAsync<ConnectionFailureException>(() =>
            scanTool.Connection.ConnectAsync(InterfaceCommunicationType.Wifi, WifiSettings.Default));

        Assert.Equal(ConnectionFailureReason.WiFiUnableToEstablishAConnection, failure.Reason);
    }

    /// <summary>
    /// This machine has no Bluetooth radio: classic Bluetooth ends at InTheHand.Net.Bluetooth's
    /// answer, Bluetooth LE at the stand-in's.
    /// </summary>
    [Fact]
    public async Task BluetoothWithoutARadioFailsWithItsReason()
    {
        var scanTool = new ScanTool();

        var classic = await Assert.ThrowsAsync<ConnectionFailureException>(() =>
            scanTool.Connection.ConnectAsync(InterfaceCommunicationType.Bluetooth, new BluetoothSettings("00:1D:A5:68:98:8B")));
        var lowEnergy = await Assert.ThrowsAsync<ConnectionFailureException>(() =>
            scanTool.Connection.ConnectAsync(InterfaceCommunicationType.BluetoothLE, new BluetoothLeSettings(BluetoothLEConnectionMode.Automatic)));

        Assert.Equal(ConnectionFailureReason.BluetoothNotEnabled, classic.Reason);
        Assert.Equal(ConnectionFailureReason.BluetoothLENotSupportedByThisDevice, lowEnergy.Reason);
        // Neither failure leaves the scan tool connected.
        Assert.False(scanTool.IsConnected);
    }

    /// <summary>
    /// The status tells the application protocol from the protocol the vehicle answered on, and
    /// asks the vehicle whether its engine runs and whether it moves.
    /// </summary>
    [Fact]
    public async Task StatusTellsTheProtocolAndWhetherTheEngineRunsAndTheVehicleMoves()
    {
        // KWP bus, with the engine stopped (rpm 0) but the vehicle moving at 50.
        using var adapter = Elm327StandIn.Start("--bus", "kwp", "--rpm", "0", "--speed", "50");
        var scanTool = new ScanTool();
        await scanTool.Connection.ConnectAsync(InterfaceCommunicationType.Wifi, new WifiSettings { Host = "127.0.0.1", Port = adapter.Port });

        // The application protocol follows the bus asked for with --bus kwp.
        Assert.Equal(ApplicationProtocol.ISO14230KWP, scanTool.Status.ApplicationProtocol);
        Assert.False(scanTool.Status.IsEngineRunning);
        // IsVehicleInMotion is not public, so it is read by reflection. It is a TriStateBoolean,
        // True here because the speed is 50.
        Assert.Equal(TriStateBoolean.True, typeof(ScanToolStatus).GetProperty("IsVehicleInMotion", BindingFlags.NonPublic | BindingFlags.Instance)!.GetValue(scanTool.Status));
    }

    /// <summary>
    /// stubs/Elm327 run as its own process on a free port of 127.0.0.1.
    /// </summary>
    internal sealed class Elm327StandIn : IDisposable
    {
        /// <summary>
        /// The dotnet process running Elm327.dll; Dispose kills it.
        /// </summary>
        private readonly Process process;

        /// <summary>
        /// The TCP port the process reported on its first output line.
        /// </summary>
        internal int Port { get; }

        private Elm327StandIn(Process process, int port)
        {
            this.process = process;
            Port = port;
        }

        /// <summary>
        /// Runs Elm327.dll from the test output folder with "--port 0" first, so the process binds
        /// a free port, followed by the vehicle state arguments.
        /// </summary>
        internal static Elm327StandIn Start(params string[] vehicleState)
        {
            var start = new ProcessStartInfo("dotnet") { RedirectStandardOutput = true, UseShellExecute = false };
            start.ArgumentList.Add(Path.Combine(AppContext.BaseDirectory, "Elm327.dll"));
            foreach (var argument in new[] { "--port", "0" }.Concat(vehicleState))
                start.ArgumentList.Add(argument);
            var process = Process.Start(start)!;
            // Blocks until the process writes its first line. The port is the number after that
            // line's last colon, so a line ending in ":50123" gives 50123.
            var line = process.StandardOutput.ReadLine()!;
            return new Elm327StandIn(process, int.Parse(line[(line.LastIndexOf(':') + 1)..]));
        }

        /// <summary>
        /// Kills the process and waits for it to exit before releasing the Process object, so the
        /// process has ended when a test's using block ends.
        /// </summary>
        public void Dispose()
        {
            process.Kill();
            process.WaitForExit();
            process.Dispose();
        }
    }
}
