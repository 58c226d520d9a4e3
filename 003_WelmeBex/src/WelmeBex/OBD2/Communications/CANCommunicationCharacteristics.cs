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
