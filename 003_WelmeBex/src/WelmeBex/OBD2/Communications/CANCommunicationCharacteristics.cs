using WelmeBex.OBD2;

namespace WelmeBex.OBD2.Communications
{
    /// <summary>
    /// CAN bus pins and baud rate. These can only be set inside the assembly.
    /// </summary>
    public class CANCommunicationCharacteristics
    {
        CANBusPins pins;
        int baudRate;

        /// <summary>
        /// The priority byte MS-CAN requests carry; null on other CAN buses.
        /// </summary>
        internal byte? MSCANPrioritizationByte { get; set; }

        public CANBusPins CANBusPins
        {
            get { return pins; }
            internal set { pins = value; }
        }

        public int BaudRate
        {
            get { return baudRate; }
            internal set { baudRate = value; }
        }
    }
}
