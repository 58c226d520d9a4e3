/*
 * Partial loader class that keeps the connected device's ID and serial number, limits on the
 * bootloader major version, a default chunk size, the bootloader communicator, a message log and
 * the connection type and settings.
 */
using System;
using WelmeBex.OBD2.Logging;
using WelmeBex.OBD2.Communications.Drivers;
using WelmeBex.OBD2.Communications;
using WelmeBex.OBD2.Communications.ConnectionStrategies;

namespace WelmeBex.OBD2.IxtaVel.Firmware
{
    public partial class IxtaVelFirmwareLoader : IDisposable
    {
        public DeviceID DeviceID
        {
            get { return _deviceID; }
            private set { _deviceID = value; }
        }

        public string SerialNumber
        {
            get { return _serialNumber; }
            private set { _serialNumber = value; }
        }

        #region Bootloader Operators

        private static readonly int BootloaderMajorVersionMin;
        private static readonly int BootloaderMajorVersionMax;

        /// <summary>
        /// Being a ushort, the default chunk size can be at most 65535.
        /// </summary>
        private static readonly ushort DefaultChunkSize;
        #endregion
        /// <summary>
        /// Returns false when no communicator is set: the null-conditional gives null, and null ==
        /// true is false.
        /// </summary>
        public bool IsConnected { get { return bootloaderCommunicator?.IsConnectedToBootloader == true; } }
        #region Bootloader Members

        /// <summary>
        /// Typed as the interface, so the loader works with the bootloader only through
        /// IBootloaderCommunicator members.
        /// </summary>
        private IBootloaderCommunicator bootloaderCommunicator;
        private readonly MessageLog messageLog;
        private int firmwareImageNumber;

        private InterfaceCommunicationType interfaceCommunicationType;
        private ConnectionSettings connectionSettings;
        private DeviceID _deviceID;
        private string _serialNumber;
        #endregion

    }
}
