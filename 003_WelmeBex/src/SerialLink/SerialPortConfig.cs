/*
 * Holds the COM port name and baud rate for a serial connection, both set through properties at
 * construction.
 */
using System.Diagnostics;

using Results;

namespace SerialLink
{
    public partial class SerialPortConfig : ConnectionResult
    {
        /// <summary>
        /// Name of the COM port to be used.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string portName;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int baudRate;

        private static readonly int DefaultBaudRate = 115200;

        public SerialPortConfig(string portName, int baudRate)
        {
            PortName = portName;
            BaudRate = baudRate;
        }
    }
}
