/*
 * Connects the scan tool to a vehicle and ends the connection. ConnectAsync picks a virtual or ELM
 * communicator, stores it on the ScanTool and connects the adapter. ConnectToGenericOBD2 then
 * finds the vehicle: it tries automatic protocol search first, then each fallback connection
 * profile. On success, the channel goes into ConnectionInformation, the supported PIDs are read
 * and ConnectionId goes up; on any exception, the communicator is disconnected, disposed and
 * cleared. The volatile cancelConnect flag is written by CancelConnect and read by both connect
 * steps.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using WelmeBex.OBD2.Communications;
using WelmeBex.OBD2.Communications.Drivers;
using System.Diagnostics.CodeAnalysis;
using WelmeBex.OBD2.Communications.Adapters;
using WelmeBex.OBD2.Communications.Channels;
using WelmeBex.OBD2.Logging;
using WelmeBex.OBD2.Parameters;
using WelmeBex.OBD2.Responses;

namespace WelmeBex.OBD2
{
    public class ScanToolConnection : ScanToolBase
    {
        internal ScanToolConnection(ScanTool scanTool) : base(scanTool)
        {
        }

        /// <summary>
        /// Connects to the adapter of the given type, then to the vehicle's OBD-II ECUs. The demo
        /// mode uses the built-in simulated vehicle; the other types go through an ELM-style
        /// adapter. A failure is a ConnectionFailureException whose Reason tells why.
        /// </summary>
        public async Task ConnectAsync(InterfaceCommunicationType interfaceCommunicationType, ConnectionSettings connectionSettings, CommunicationSettings communicationSettings = null)
        {
            // Raised before any state changes, so handlers still see the previous connection
            // state.
            ScanTool.OnBeforeConnecting(interfaceCommunicationType);
            // Clears a cancel left over from an earlier attempt, so that it doesn't stop this one.
            cancelConnect = false;
            // While this is true, Status.ConnectionStatus reports Connecting, whatever the
            // communicator says; the finally block clears it.
            ScanTool.Status.IsConnecting = true;
            ScanTool.Settings.InterfaceCommunicationType = interfaceCommunicationType;
            // DemoMode gets the simulated vehicle; every other interface type gets an ELM
            // communicator.
            Communicator communicator = interfaceCommunicationType == InterfaceCommunicationType.DemoMode
                ? new VirtualCommunicator(ScanTool.MessageLog)
                : new ElmCommunicator(ScanTool.MessageLog);
            // Stored before connecting, so that CancelConnect can reach it through
            // ScanTool.Communicator during the attempt.
            ScanTool.Communicator = communicator;
            try
            {
                // When no communication settings are given, a default CommunicationSettings is
                // used.
                await communicator.ConnectAsync(interfaceCommunicationType, connectionSettings, communicationSettings ?? new CommunicationSettings()).ConfigureAwait(false);
                // Cancellation is checked once the adapter has connected; the exception goes
                // through the catch below, which closes the communicator.
                if (cancelConnect)
                    throw new OperationCanceledException();

                var result = ConnectToGenericOBD2(communicator);
                // IsPossibleProtocol picks the reason: true gives UnableToConnectToVehicle, false
                // gives NoOBD2CompliantECUsFound.
                if (!result.HasDetectedProtocol)
                    throw new ConnectionFailureException(interfaceCommunicationType, result.IsPossibleProtocol ? ConnectionFailureReason.UnableToConnectToVehicle : ConnectionFailureReason.NoOBD2CompliantECUsFound);

                communicator.Channel = result.Channel;
                // ReadVehicleData takes its channel from ConnectionInformation, so this must be
                // set before the supported PIDs are read.
                ConnectionInformation = new ConnectionInformation(result.Channel, result.DetectedProtocol, communicator.AdapterName, result.IsOBDonUDS, result.ConnectionProfile);
                ScanTool.PIDs.ReadSupportedPIDs();
                // Goes up by one for each successful connection, so a changed value shows that a
                // new connection was made.
                ScanTool.Status.ConnectionId++;
                ScanTool.MessageLog.WriteConnectionMessage("Connected");
            }
            catch
            {
                // Runs for any exception, including cancellation and failures while reading PIDs.
                // The exception is then rethrown unchanged.
                communicator.Disconnect(false);
                communicator.Dispose();
                ScanTool.Communicator = null;
                throw;
            }
            finally
            {
                // Clears the connecting state whether the attempt succeeded or failed.
                ScanTool.Status.IsConnecting = false;
            }
            // Lies outside the try block, so only a successful connection raises the event.
            ScanTool.OnAfterConnectionChanged(true, false);
        }

        /// <summary>
        /// Tries a connection and ends it: the adapter's result and the vehicle's are handed on,
        /// so that a failure shows where it lies.
        /// </summary>
        public async Task<ConnectionTestResults> TestConnectionAsync(InterfaceCommunicationType interfaceCommunicationType, ConnectionSettings connectionSettings,
            Func<ConnectionTestResult, Task> onInterfaceConnectionResultAsync = null, Func<ConnectionTestResult, Task> onVehicleConnectionResultAsync = null)
        {
            // Keeps one result for the adapter and one for the vehicle, so a failure shows which
            // side it was on.
            var interfaceResult = new ConnectionTestResult();
            var vehicleResult = new ConnectionTestResult();
            try
            {
                await ConnectAsync(interfaceCommunicationType, connectionSettings).ConfigureAwait(false);
                interfaceResult.DidConnect = vehicleResult.DidConnect = true;
            }
            catch (ConnectionFailureException ex) when (ex.Reason is ConnectionFailureReason.NoOBD2CompliantECUsFound or ConnectionFailureReason.UnableToConnectToVehicle)
            {
                // These two reasons are thrown only after the adapter has connected, so the
                // adapter counts as connected and only the vehicle failed.
                interfaceResult.DidConnect = true;
                vehicleResult.Error = ex;
            }
            catch (Exception ex) when (ex is WelmeBexException || ex is OperationCanceledException)
            {
                // Any other library error, or a cancel, fails both sides with the same exception;
                // other exceptions propagate after the disconnect.
                interfaceResult.Error = vehicleResult.Error = ex;
            }
            finally
            {
                // Always ends the test connection. After a failed connect the communicator is
                // already null, so no AfterConnectionChanged is raised.
                Disconnect();
            }

            // The callbacks run after the disconnect, adapter first and then vehicle.
            if (onInterfaceConnectionResultAsync != null)
                await onInterfaceConnectionResultAsync(interfaceResult).ConfigureAwait(false);
            if (onVehicleConnectionResultAsync != null)
                await onVehicleConnectionResultAsync(vehicleResult).ConfigureAwait(false);
            return new ConnectionTestResults(interfaceResult, vehicleResult);
        }

        /// <summary>
        /// Opens a channel on automatic protocol search and asks for the supported PIDs.
        /// </summary>
        private GenericOBD2ConnectionResult ConnectToGenericOBD2(Communicator communicator)
        {
            var result = new GenericOBD2ConnectionResult();
            var channel = communicator.OpenChannel(new ChannelConfiguration { Protocol = CommunicationProtocol.Automatic, ToolAddress = 0xF1 });
            // Without a channel, the result has no protocol and IsPossibleProtocol is false, so
            // ConnectAsync reports NoOBD2CompliantECUsFound.
            if (channel == null)
                return result;

            result.LastProtocolTried = CommunicationProtocol.Automatic;
            var vehicle = communicator.TryConnectingToVehicle(channel);
            // Only the automatic search sets these, so the failure reason follows that attempt,
            // not the fallback profiles.
            result.IsPossibleProtocol = vehicle.IsPossibleProtocol;
            result.IsOBDonUDS = vehicle.IsOBDonUDS;
            if (vehicle.DidConnect)
            {
                result.Channel = channel;
                // The protocol the vehicle reports is preferred; when it reports none, the
                // channel's own protocol is used.
                result.DetectedProtocol = vehicle.Protocol ?? channel.Protocol;
                return result;
            }
            // The automatic channel is closed before the profiles are tried.
            communicator.CloseChannel(channel);

            // The search found no vehicle: the ISO and KWP fallback profiles are tried in turn.
            foreach (var profile in ConnectionProfiles.All)
            {
                // A cancel ends the loop with no protocol, so the caller reports a connection
                // failure.
                if (cancelConnect)
                    break;
                // With false, an adapter error or timeout is logged and gives null without
                // counting toward consecutive timeouts, so one failing profile only moves the loop
                // on.
                channel = ScanTool.ExecuteAndCatchException(() => communicator.OpenChannel(profile), false);
                if (channel == null)
                    continue;
                vehicle = ScanTool.ExecuteAndCatchException(() => communicator.TryConnectingToVehicle(channel), false);
                // vehicle is null when the attempt threw a caught exception; the null check treats
                // that as no connection.
                if (vehicle?.DidConnect == true)
                {
                    result.Channel = channel;
                    // A profile is recorded only on this path, so after a successful automatic
                    // search ConnectionProfile stays null.
                    result.ConnectionProfile = profile;
                    result.DetectedProtocol = vehicle.Protocol ?? channel.Protocol;
                    return result;
                }
                communicator.CloseChannel(channel);
            }
            return result;
        }

        public void CancelConnect()
        {
            // The flag is set first, so the profile loop stops even when no communicator exists
            // yet.
            cancelConnect = true;
            ScanTool.Communicator?.CancelConnect();
        }

        public void Disconnect()
        {
            // The communicator is taken into a local and the shared fields are cleared first.
            // ReadVehicleData then refuses new requests before the communicator closes.
            var communicator = ScanTool.Communicator;
            ScanTool.Communicator = null;
            ConnectionInformation = null;
            // Forgets the supported PIDs of the ended connection.
            ScanTool.PIDs.supportedPIDs = new();
            communicator?.Disconnect(true);
            communicator?.Dispose();
            // Raised only when a communicator was there, so a second Disconnect raises nothing.
            if (communicator != null)
                ScanTool.OnAfterConnectionChanged(false, true);
        }

        /// <summary>
        /// volatile because CancelConnect can be called from another thread while a connect is
        /// running.
        /// </summary>
        private volatile bool cancelConnect;

        internal AvailableEcu[] AvailableECUs { get; set; }

        internal IEnumerable<EcuId> AvailableEcuIds
        {
            get
            {
                // Null until the available ECUs are set; otherwise the IDs come in the same order
                // as AvailableECUs.
                if (AvailableECUs == null)
                    return null;

                var ecuIds = new List<EcuId>(AvailableECUs.Length);

                foreach (var ecu in AvailableECUs)
                    ecuIds.Add(ecu.EcuId);

                return ecuIds;
            }
        }

        public ConnectionInformation ConnectionInformation { get; private set; }

        /// <summary>
        /// False when there is no connection.
        /// </summary>
        public bool IsOBDonUDS => ConnectionInformation != null && ConnectionInformation.IsOBDonUDS;

        private AvailableEcu[] availableEcus;
        private ConnectionInformation connectionInformation;

        /// <summary>
        /// A struct, so ConnectToGenericOBD2 returns a copy; an unset field keeps its default (null
        /// or false).
        /// </summary>
        private struct GenericOBD2ConnectionResult
        {
            private Communications.Channels.Channel channel;
            private WelmeBex.OBD2.Communications.ConnectionProfile connectionProfile;
            private CommunicationProtocol? detectedProtocol;
            private CommunicationProtocol? lastProtocolTried;
            private bool isPossibleProtocol;
            private bool isOBDonUDS;

            internal Communications.Channels.Channel Channel
            {
                get { return channel; }
                set { channel = value; }
            }

            internal WelmeBex.OBD2.Communications.ConnectionProfile ConnectionProfile
            {
                get { return connectionProfile; }
                set { connectionProfile = value; }
            }

            internal CommunicationProtocol? DetectedProtocol
            {
                get { return detectedProtocol; }
                set { detectedProtocol = value; }
            }

            /// <summary>
            /// This is the only test ConnectAsync uses to decide whether the vehicle was found.
            /// </summary>
            internal bool HasDetectedProtocol => DetectedProtocol != null;

            internal CommunicationProtocol? LastProtocolTried
            {
                set { lastProtocolTried = value; }
            }

            internal bool IsPossibleProtocol
            {
                get { return isPossibleProtocol; }
                set { isPossibleProtocol = value; }
            }

            internal bool IsOBDonUDS
            {
                get { return isOBDonUDS; }
                set { isOBDonUDS = value; }
            }
        }

        private class EnhancedModuleConnectionResult
        {
            private readonly bool isConnected;
            private readonly VehicleResponse vehicleResponse;

            internal bool IsConnected => isConnected;
            internal bool IsConnectedAndHasOnlyNegativeData => IsConnected && VehicleResponse.IsNegativeOrTimeoutOrNoResponseOrUnableToConnect;

            internal VehicleResponse VehicleResponse => vehicleResponse;
        }
    }
}
