/*
 * Connects to a Bluetooth LE adapter through a scan session that subclasses supply. ConnectAsync
 * creates the session once and keeps it in activeSession, checks support, lets the subclass
 * initialize the session, and then checks that Bluetooth is enabled. It first tries the device
 * that FindDeviceAsync returns for descriptor.adzk. If that does not leave a connected device, it
 * scans, orders the candidates by signal strength and tries each one until one connects and passes
 * service discovery. The chosen device stays in currentDevice, its values are written back into
 * descriptor, and a NotificationStream is opened over it.
 */
namespace App.Bluetooth
{
    using InTheHand.Bluetooth;
    using InTheHand.Net.Sockets;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading;
    using System.Threading.Tasks;

    internal abstract partial class BleConnectorBase : Results.AdapterLink
    {
        /// <summary>
        /// Must be non-null before ConnectAsync runs, which throws otherwise. Its adzk feeds both
        /// the direct lookup and the scan options, and it receives the connected device's adzt and
        /// adzs values.
        /// </summary>
        private DeviceDescriptor descriptor;

        /// <summary>
        /// The device being tried or held. EnsureConnectedAsync reads only this field, so
        /// ConnectAsync assigns it before every connection attempt and clears it when a scanned
        /// candidate is rejected.
        /// </summary>
        private NotificationSource currentDevice;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string label;
        /// <summary>
        /// Created on the first connect and reused on later ones; only a newly created session gets
        /// the session-level setup call.
        /// </summary>
        private ScanSessionBase activeSession;
        /// <summary>
        /// Assigned only at the end of a ConnectAsync call that did not throw.
        /// </summary>
        private NotificationStream notifications;

        protected BleConnectorBase(Tokens.AdapterOptions options)
            : base(options)
        {
        }

        protected abstract string DeviceName { get; }
        protected abstract ScanSessionBase CreateSession();
        protected abstract Task InitializeSessionAsync(ScanSessionBase session);
        /// <summary>
        /// Receives descriptor.adzk as the address; a null result makes ConnectAsync fall back to a
        /// scan.
        /// </summary>
        protected abstract Task<NotificationSource> FindDeviceAsync(string address, ScanSessionBase session);
        /// <summary>
        /// Called once per scanned identity that has a non-null Id, in descending Rssi order.
        /// </summary>
        protected abstract NotificationSource CreateDevice(DeviceIdentity identity, ScanSessionBase session);
        public override void Dispose()
        {
            __ne557a1388d7dc9f321567b8f();
            // The field is cleared before disposing, so a second Dispose finds null and does not
            // dispose the session again.
            var session = activeSession;
            activeSession = null;
            session?.Dispose();
        }
    }
}

namespace App.Bluetooth
{
#nullable enable



    using App.Core;
    using Diagnostics;
    using Model;
    using Protocol;
    using Results;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading;
    using System.Threading.Tasks;

    internal abstract partial class BleConnectorBase
    {
        /// <summary>
        /// Makes sure that Bluetooth is enabled on the system.
        /// </summary>
        /// <param name="session">The scan session.</param>
        /// <exception cref="TransportException">
        /// Thrown when Bluetooth is not enabled.
        /// </exception>
        private static async Task EnsureBluetoothEnabledAsync(ScanSessionBase session)
        {
            bool isEnabled = await session.__n5eb9cb72f04480dff41c886e().ConfigureAwait(continueOnCapturedContext: false);

            if (!isEnabled)
            {
                throw new TransportException(
                    ErrorCodes.aecm,
                    ErrorCodes.aech,
                    ConnectionType.BluetoothLE,
                    BluetoothErrorKind.BluetoothNotEnabled);
            }
        }

        /// <summary>
        /// Makes sure that the system supports BluetoothLE connections.
        /// </summary>
        /// <param name="session">The scan session.</param>
        /// <exception cref="TransportException">
        /// Thrown when the system does not support BluetoothLE.
        /// </exception>
        private static async Task EnsureBluetoothSupportedAsync(ScanSessionBase session)
        {
            var isEnabled = await session.__n8085e38b9310fee16b4d4048().ConfigureAwait(continueOnCapturedContext: false);

            if (!isEnabled)
            {
                throw new TransportException(
                    ErrorCodes.aeci,
                    ErrorCodes.aecj,
                    ConnectionType.BluetoothLE,
                    BluetoothErrorKind.BluetoothLENotSupportedByThisDevice);
            }
        }

        /// <summary>
        /// Scans for available bluetooth devices on the system.
        /// </summary>
        /// <param name="session">The scan session.</param>
        /// <param name="cancellationToken">A token that can be used to cancel the operation.</param>
        /// <returns>Returns the devices that were found.</returns>
        /// <exception cref="TransportException">
        /// Thrown when no compatible device is found.
        /// </exception>
        private async Task<List<NotificationSource>> ScanForDevicesAsync(ScanSessionBase session, CancellationToken cancellationToken)
        {
            var discoveredDevices = await GetDeviceListAsync(session, cancellationToken).ConfigureAwait(continueOnCapturedContext: false);
            // A null or empty list throws here. Entries without an Id are dropped afterwards, so
            // the returned list can still be empty.
            if (discoveredDevices is null || discoveredDevices.Count == 0)
            {
                ovg.mwl((string)ResourceLookup.ahbq(), LogLevel.LogLevel.Info);
                // When descriptor.adzn is set, the message combines a descriptor value with a
                // resource string; otherwise a fixed error code text is used.
                var message = descriptor.adzn ? (descriptor.__n800140de28e6a64cdc5623e9() + (string)ResourceLookup.ahbr()) : ErrorCodes.aedz;
                throw new TransportException(
                    message,
                    DeviceName,
                    ConnectionType.BluetoothLE,
                    BluetoothErrorKind.BluetoothLENoCompatibleDevicesFound);
            }

            // Strongest signal first: Rssi values -80, -45 and -60 become -45, -60 and -80, so
            // ConnectAsync tries the -45 device first.
            var devices = discoveredDevices.Where(deviceInfo => deviceInfo.Id != null)
                .OrderByDescending(deviceInfo => deviceInfo.Rssi)
                .Select(deviceInfo => CreateDevice(deviceInfo, session))
                .ToList();

            return devices!;
        }


        /// <summary>
        /// Connects to the configured device, or to the first compatible device found by a scan.
        /// </summary>
        /// <param name="cancellationToken">A token that can be used to cancel the operation.</param>
        /// <exception cref="TransportException">
        /// Thrown when no device could be connected or its services do not match.
        /// </exception>
        private async Task ConnectAsync(CancellationToken cancellationToken)
        {
            if (descriptor is null)
            {
                throw new Exception((string)ResourceLookup.ahbg());
            }

            // Rejects a descriptor with adzn set and adzl clear before any Bluetooth work starts.
            if (descriptor.adzn && !descriptor.adzl)
            {
                throw new Exception((string)ResourceLookup.ahbh());
            }

            // Cleared up front so that it holds a value only once a device has connected during
            // this call.
            adyb = string.Empty;

            if (activeSession == null)
            {
                activeSession = CreateSession();

                await activeSession.__n59ddefcd09072c453de1cdaf().ConfigureAwait(continueOnCapturedContext: false);
            }

            // Support is checked before the subclass initializes the session, and the enabled
            // state only after initialization, so an unsupported system fails before
            // InitializeSessionAsync runs.
            await EnsureBluetoothSupportedAsync(activeSession).ConfigureAwait(continueOnCapturedContext: false);

            await InitializeSessionAsync(activeSession).ConfigureAwait(continueOnCapturedContext: false);

            await EnsureBluetoothEnabledAsync(activeSession).ConfigureAwait(continueOnCapturedContext: false);

            ovg.mwl(descriptor.pbv(), LogLevel.LogLevel.Info);

            var device = await FindDeviceAsync(descriptor.adzk, activeSession).ConfigureAwait(continueOnCapturedContext: false);
            // Direct path with a 5000 timeout. A failure here never throws; it only leaves the
            // state check below to start a scan.
            if (!(device is null))
            {
                currentDevice = device;
                ovg.mwl((string)ResourceLookup.ahbi() + device.adzs, LogLevel.LogLevel.Info);

                // Make sure we can connect.
                if (await EnsureConnectedAsync(5000, cancellationToken).ConfigureAwait(continueOnCapturedContext: false))
                {
                    ovg.mwl((string)ResourceLookup.ahbj(), LogLevel.LogLevel.Info);

                    ovg.mwk((string)ResourceLookup.ahbk());

                    // A failed service discovery calls __ne557a1388d7dc9f321567b8f instead of
                    // throwing, and the connection-state check after this block then decides
                    // whether to scan.
                    if (!await currentDevice.__n8e828c17f695333ecb8cd8fa().ConfigureAwait(continueOnCapturedContext: false))
                    {
                        ovg.mwl((string)ResourceLookup.ahbl(), LogLevel.LogLevel.Info);
                        __ne557a1388d7dc9f321567b8f();
                    }
                    else
                    {
                        descriptor.adzj = currentDevice.adzs;
                        adyb = currentDevice.adzs;
                    }
                }
                else
                {
                    ovg.mwl((string)ResourceLookup.ahbm(), LogLevel.LogLevel.Info);

                    __ne557a1388d7dc9f321567b8f();
                }
            }

            // Scans whenever the direct path gave no device or gave one that is not in Connected
            // state.
            if (currentDevice == null || currentDevice.adzq != ConnectionState.Connected)
            {
                ovg.mwl((string)ResourceLookup.ahbn(), LogLevel.LogLevel.Info);
                var availableDevices = await ScanForDevicesAsync(activeSession, cancellationToken).ConfigureAwait(continueOnCapturedContext: false);

                var foundDevices = false;
                var successGetServices = false;
                // Each candidate gets an 8000 timeout. The loop stops at the first candidate that
                // connects and passes service discovery, and each rejected candidate is disposed
                // and cleared before the next one is tried.
                foreach (var candidate in availableDevices)
                {
                    AdapterLink.ovk(cancellationToken);

                    successGetServices = false;
                    currentDevice = candidate;
                    ovg.mwl((string)ResourceLookup.ahbo() + candidate.adzs, LogLevel.LogLevel.Info);

                    if (!await EnsureConnectedAsync(8000, cancellationToken).ConfigureAwait(continueOnCapturedContext: false))
                    {
                        // Device does not exist.
                        currentDevice.Dispose();
                        currentDevice = null;
                        continue;
                    }

                    // Set as soon as any candidate connects, even if its services fail later. This
                    // is what separates the timeout error from the services error below.
                    foundDevices = true;

                    // Saving adzt into adzk means the next ConnectAsync passes this device to
                    // FindDeviceAsync directly.
                    descriptor.adzk = currentDevice.adzt;
                    descriptor.adzj = currentDevice.adzs;
                    adyb = currentDevice.adzs;
                    ovg.mwl((string)ResourceLookup.ahbp(), LogLevel.LogLevel.Info);
                    ovg.mwk((string)ResourceLookup.ahbk());

                    successGetServices = await currentDevice.__n8e828c17f695333ecb8cd8fa().ConfigureAwait(continueOnCapturedContext: false);
                    if (!successGetServices)
                    {
                        currentDevice.__n17434c0a71971750068cdb96();
                        currentDevice.Dispose();
                        currentDevice = null;
                        continue;
                    }

                    foreach (var remaining in availableDevices.Skip(availableDevices.IndexOf(candidate) + 1))
                    {
                        remaining.Dispose();
                    }

                    break;
                }

                // If three candidates all fail to connect, foundDevices stays false and the
                // timeout error is thrown. If one connects but fails discovery, foundDevices is
                // true and successGetServices is false, so the services error is thrown.
                if (!foundDevices)
                {
                    __ncdf61454772c91e2ce89c4a9(availableDevices);
                    throw new TransportException(ErrorCodes.aeed, DeviceName, ConnectionType.BluetoothLE, BluetoothErrorKind.BluetoothLETimeoutConnectingToDevice);
                }

                if (!successGetServices)
                {
                    throw new TransportException(ErrorCodes.aect, DeviceName, ConnectionType.BluetoothLE, BluetoothErrorKind.BluetoothLEDiscoverServicesDoNotMatchForDevice);
                }
            }

            notifications = new NotificationStream(currentDevice);
        }

        /// <summary>
        /// Determines whether this instance is connected to the current device, and connects to it if possible.
        /// </summary>
        /// <param name="timeout">The connection time out.</param>
        /// <param name="cancellationToken">A token that can be used to cancel the operation.</param>
        /// <returns>
        ///   <c>true</c> if this instance is connected; otherwise, <c>false</c>.
        /// </returns>
        /// <exception cref="System.InvalidOperationException">Thrown when no device has been created.</exception>
        private async Task<bool> EnsureConnectedAsync(int timeout, CancellationToken cancellationToken)
        {
            // ConnectAsync always assigns currentDevice just before calling this method.
            var device = currentDevice ?? throw new InvalidOperationException((string)ResourceLookup.ahbe());
            ovg.mwl(string.Format((string)ResourceLookup.ahbf(), device.adzs, device.adzq), LogLevel.LogLevel.Info);

            // An already connected device returns true at once, without checking oxf and without
            // using the timeout.
            if (device.adzq == ConnectionState.Connected)
            {
                return true;
            }
            else if (oxf(device))
            {
                await device.__nde3464cf026fbba6fbb12a14(timeout, cancellationToken).ConfigureAwait(false);
                AdapterLink.ovk(cancellationToken);
            }

            // The connect call returns nothing that is used; success is judged only by reading the
            // state again after it finishes.
            return device.adzq == ConnectionState.Connected;
        }

        /// <summary>
        /// Finds the compatible devices asynchronous.
        /// </summary>
        /// <param name="session">The scan session.</param>
        /// <param name="cancellationToken">A token that can be used to cancel the operation.</param>
        /// <returns>Returns a list containing the identities of the devices that were found.</returns>
        private async Task<List<DeviceIdentity>> GetDeviceListAsync(ScanSessionBase session, CancellationToken cancellationToken)
        {
            ScanOptions options;

            // With adzn set, the scan options carry descriptor.adzk in adzf; otherwise the shared
            // ScanOptions.adzb is used.
            if (descriptor.adzn)
            {
                options = new ScanOptions { adzf = descriptor.adzk };
            }
            else
            {
                options = ScanOptions.adzb;
            }

            var result = await session.__n1c0403a3fc1f9eb239858e8c(options, cancellationToken).ConfigureAwait(continueOnCapturedContext: false);

            return result!.adzh;
        }
    }
#nullable restore
}
