/*
 * Holds what an adapter reports about itself: name, IDs, serial number, production date, summary,
 * whether it is an STN device and its hardware device. Outside code can only read the values. Each
 * property reads its backing field, and its private setter keeps writes inside the class. The
 * internal constructor fills only some of the values when the adapter is detected.
 */
using System.Diagnostics.CodeAnalysis;
using WelmeBex.OBD2.Communications;

namespace WelmeBex.OBD2
{
    public class DeviceInformation
    {
        private string deviceName;
        private string productId;
        private string vendor;
        private string firmwareId;
        private string hardwareId;
        private string serialNumber;
        private string deviceSummary;
        private bool isSTNDevice;
        private HardwareDevice hardwareDevice;

        /// <summary>
        /// Code outside the class can't create an instance without values, so instances in the
        /// library come through the internal constructor.
        /// </summary>
        private DeviceInformation()
        {
        }

        /// <summary>
        /// What an adapter tells of itself; a value it doesn't tell is null.
        /// </summary>
        internal DeviceInformation(string deviceName, string firmwareId, string serialNumber, string productionDate)
        {
            // The constructor writes the backing fields of DeviceName, FirmwareID and SerialNumber
            // directly. ProductID, Vendor, HardwareID, DeviceSummary and HardwareDevice keep null,
            // and IsSTNDevice keeps false.
            this.deviceName = deviceName;
            this.firmwareId = firmwareId;
            this.serialNumber = serialNumber;
            ProductionDate = productionDate;
        }

        /// <summary>
        /// When the adapter was made.
        /// </summary>
        public string ProductionDate { get; }

        [UsedImplicitly]
        public string DeviceName
        {
            get { return deviceName; }
            private set { deviceName = value; }
        }

        [UsedImplicitly]
        public string ProductID
        {
            get { return productId; }
            private set { productId = value; }
        }

        [UsedImplicitly]
        public string Vendor
        {
            get { return vendor; }
            private set { vendor = value; }
        }

        [UsedImplicitly]
        public string FirmwareID
        {
            get { return firmwareId; }
            private set { firmwareId = value; }
        }

        [UsedImplicitly]
        public string HardwareID
        {
            get { return hardwareId; }
            private set { hardwareId = value; }
        }

        [UsedImplicitly]
        public string SerialNumber
        {
            get { return serialNumber; }
            private set { serialNumber = value; }
        }

        [UsedImplicitly]
        public string DeviceSummary
        {
            get { return deviceSummary; }
            private set { deviceSummary = value; }
        }

        /// <summary>
        /// False unless it is set inside the class, since no constructor here takes it.
        /// </summary>
        public bool IsSTNDevice
        {
            get { return isSTNDevice; }
            private set { isSTNDevice = value; }
        }

        public HardwareDevice HardwareDevice
        {
            get { return hardwareDevice; }
            private set { hardwareDevice = value; }
        }

        /// <summary>
        /// Holds one name per property of the class, nested so that they stay private to
        /// DeviceInformation.
        /// </summary>
        private static class XmlNodes
        {
            internal static readonly string DeviceInformation;
            internal static readonly string DeviceName;
            internal static readonly string ProductID;
            internal static readonly string Vendor;
            internal static readonly string FirmwareID;
            internal static readonly string HardwareID;
            internal static readonly string SerialNumber;
            internal static readonly string DeviceSummary;
            internal static readonly string IsSTNDevice;
            internal static readonly string HardwareDevice;
        }
    }
}
