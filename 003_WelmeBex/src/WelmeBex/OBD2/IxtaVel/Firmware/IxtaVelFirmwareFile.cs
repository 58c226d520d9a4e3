/*
 * Abstract partial base class for a firmware file. It holds the devices the firmware supports, the
 * first image of its image chain and a BinaryReader. Subclasses can read the BinaryReader but not
 * replace it.
 */
using System;
using System.IO;

namespace WelmeBex.OBD2.IxtaVel.Firmware
{
    public abstract partial class IxtaVelFirmwareFile : IDisposable
    {
        #region Constructors
        public IxtaVelFirmwareFile()
        {
        }
        #endregion

        #region Properties

        public DeviceID[] SupportedDevices
        {
            get { return supportedDevices; }
            set { supportedDevices = value; }
        }

        internal FirmwareImage FirstFirmwareImage
        {
            get { return firstFirmwareImage; }
            set { firstFirmwareImage = value; }
        }

        /// <summary>
        /// The getter is protected and the setter is private, so subclasses read the reader and
        /// only this class assigns it.
        /// </summary>
        protected BinaryReader Reader
        {
            get { return reader; }
            private set { reader = value; }
        }

        private BinaryReader reader;
        /// <summary>
        /// Holds the supported devices of the firmware.
        /// </summary>
        private DeviceID[] supportedDevices;
        private FirmwareImage firstFirmwareImage;
        #endregion
    }
}
