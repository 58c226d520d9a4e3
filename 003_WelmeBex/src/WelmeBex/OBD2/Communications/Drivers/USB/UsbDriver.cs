using System.Reflection;
using Android.Hardware.Usb;
using WelmeBex.OBD2.EcuInfo;
using WelmeBex.OBD2.Logging;
using WelmeBex.OBD2.OBDII;
using WelmeBex.Resources;
using Exception = WelmeBex.OBD2.Exceptions.OBD2Exception;

namespace WelmeBex.OBD2.Communications.Drivers.USB
{
    /// <summary>
    /// The USB driver.  This class interfaces with USB OBD adapters.  This class performs setup common to
    /// all supported USB OBD adapters.  The device-specific setup is performed by a <see cref="UsbChipDriver"/>
    /// implementation.
    /// </summary>
    internal class UsbDriver : CommunicationDriver
    {
        /// <summary>
        /// Held for the session so reconnects reuse the same device choices.
        /// </summary>
        private UsbConnectionSettings usbConnectionSettings;
        /// <summary>
        /// Chosen per device so chip-specific setup stays out of this class.
        /// </summary>
        private UsbChipDriver usbChipDriver;
        private UsbStream usbStream;
        private UsbInterface readInterface;
        private UsbInterface writeInterface;
        /// <summary>
        /// Registered while connected so an unplugged adapter closes the session.
        /// </summary>
        private UsbDeviceDisconnectedBroadcastReceiver deviceDisconnectedBroadcastReceiver;

        /// <summary>
        /// Determines if the driver is currently open.
        /// </summary>
        internal override bool IsOpen => IsConnected;

        /// <summary>
        /// Zero when no stream is open, since there is no timeout to report.
        /// </summary>
        internal override int ReadTimeout => usbStream?.ReadTimeout ?? 0;

        internal override int WriteTimeout => usbStream?.WriteTimeout ?? 0;

        /// <summary>
        /// Resolution text shown when a USB connection fails.
        /// </summary>
        internal static string ErrorConnectingResolution => OBD2Localization.PleaseVerifyTheAdapterHasMCUModuleWithFirmwareVersion;

        /// <summary>
        /// An abstract base class for all USB chip drivers.
        /// </summary>
        private abstract class UsbChipDriver
        {
            /// <summary>
            /// Shared by all chip drivers for control transfers to the device.
            /// </summary>
            protected static readonly int ControlMsgTimeout;

            /// <summary>
            /// Backing value for the current rate; SetDeviceBaudRate pushes a new rate to the chip.
            /// </summary>
            private Baudrate baudrate;
            private UsbDeviceConnection connection;
            private readonly UsbDevice device;
            private readonly UsbEndpoint readEndPoint;
            private readonly UsbEndpoint writeEndPoint;
            /// <summary>
            /// Rate used when none is requested; must appear in SupportedBaudrates.
            /// </summary>
            internal abstract Baudrate DefaultBaudrate { get; }

            internal Baudrate Baudrate { get; private set; }

            /// <summary>
            /// Only rates listed here should be passed to SetDeviceBaudRate; others the chip may
            /// not accept.
            /// </summary>
            internal abstract Baudrate[] SupportedBaudrates { get; }

            internal UsbDeviceConnection Connection { get; }

            internal UsbDevice Device { get; }

            internal UsbEndpoint ReadEndPoint { get; }

            internal UsbEndpoint WriteEndPoint { get; }
            protected abstract void SetDeviceBaudRate(Baudrate value);

            /// <summary>
            /// Sets framing such as data bits and parity; called after the connection is open.
            /// </summary>
            internal abstract void SetDataCharacteristics();

            /// <summary>
            /// Drops unread input so stale bytes do not mix with the next reply.
            /// </summary>
            internal abstract void ClearRx();

            internal abstract void ClearTx();
        }

        /// <summary>
        /// FTDI chip driver.
        /// </summary>
        private class FtdiChipDriver : UsbChipDriver
        {
            /// <summary>
            /// Matched against the attached device to pick this driver.
            /// </summary>
            internal static readonly int VendorId;
            private static readonly UsbAddressing ControlTranserReq;

            /// <summary>
            /// 57600 baud unless another supported rate is chosen.
            /// </summary>
            internal override Baudrate DefaultBaudrate => Baudrate.BR_57600;

            internal override Baudrate[] SupportedBaudrates { get; }
        }

        /// <summary>
        /// Chip driver for the QH OBD-II CDC USB adapter.
        /// </summary>
        private class QihengChipDriver : UsbChipDriver
        {
            internal static readonly int VendorId;
            private static readonly UsbAddressing ControlTranserReq;

            /// <summary>
            /// 115200 baud, higher than the FTDI default.
            /// </summary>
            internal override Baudrate DefaultBaudrate => Baudrate.BR_115200;

            internal override Baudrate[] SupportedBaudrates { get; }
        }

        /// <summary>
        /// Supported USB adapter interface add baud rates.
        /// </summary>
        [Obfuscation(Exclude = false, ApplyToMembers = true)]
        private enum Baudrate
        {
            /// <summary>
            /// Enum values equal the bit rate, so a member can be cast straight to a number such as
            /// 57600.
            /// </summary>
            BR_4800 = 4800,
            BR_9600 = 9600,
            BR_19200 = 19200,
            BR_38400 = 38400,
            BR_57600 = 57600,
            BR_115200 = 115200,
            BR_230400 = 230400,
            BR_460800 = 460800,
            BR_921600 = 921600
        }

        /// <summary>
        /// A stream that exposes USB-backed communication as a Stream.
        /// </summary>
        private class UsbStream : BufferBackedStream
        {
            private readonly UsbChipDriver usbChipDriver;
            private readonly MessageLog messageLog;
            /// <summary>
            /// Largest single transfer the endpoint accepts; larger reads are split into packets of
            /// this size.
            /// </summary>
            private readonly int maxReadPacketSize;
            /// <summary>
            /// Writes longer than this are split into several transfers.
            /// </summary>
            private readonly int maxWritePacketSize;
            /// <summary>
            /// Milliseconds; passed to each bulk transfer.
            /// </summary>
            private int readTimeout;
            private int writeTimeout;

            public override int ReadTimeout
            {
                get => readTimeout;
                set => readTimeout = value;
            }

            public override int WriteTimeout
            {
                get => writeTimeout;
                set => writeTimeout = value;
            }
        }
    }
}
