/*
 * Lists the serial ports present on the machine and marks those that belong to FTDI USB adapters,
 * along with each adapter's latency timer. GetComPorts takes the names reported by SerialPort,
 * reduces each to COM plus its digits and sorts them by number. It then looks each name up in the
 * FTDI device list to build the result. The numeric comparison in SortComPorts is shared with
 * Sort, which also puts FTDI ports ahead of the rest.
 */
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Text;
using WelmeBex.FtdiComm;

namespace WelmeBex.OBD2
{
    /// <summary>
    /// Holds information about a com port found on
    /// the local computer, including FTDI USB port
    /// information.
    /// </summary>
    public class ComPort
    {
        #region internal constructors

        /// <summary>
        /// Constructs a ComPort.
        /// </summary>
        /// <param name="portName">The port name, e.g., "COM1".</param>
        /// <param name="isFtdi">True if it is an FTDI USB port.</param>
        /// <param name="latencyTimer">The latency timer in milliseconds.
        /// Only for FTDI USB ports.</param>
        internal ComPort(string portName, bool isFtdi, byte latencyTimer)
        {
            PortName = portName;
            IsFtdi = isFtdi;
            LatencyTimer = latencyTimer;
        }

        #endregion internal constructors

        #region public properties

        /// <summary>
        /// The port name, e.g., "COM1".
        /// </summary>
        public string PortName { get; private set; }

        /// <summary>
        /// True if it is an FTDI USB port.
        /// </summary>
        public bool IsFtdi { get; private set; }

        /// <summary>
        /// The latency timer in milliseconds.
        /// Only for FTDI USB ports.
        /// </summary>
        public byte LatencyTimer { get; private set; }

        #endregion public properties

        #region public methods

        /// <summary>
        /// Returns the port name.
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            return PortName;
        }


        /// <summary>
        /// Retrieves a list of available com ports on
        /// the local computer.
        /// </summary>
        /// <returns></returns>
        public static List<ComPort> GetComPorts()
        {
            List<ComPort> comPorts = new List<ComPort>();

            // SerialPort.GetPortNames gives no guaranteed order, which is why the names are sorted
            // below.
            string[] completeComPortList = SerialPort.GetPortNames();

            if (completeComPortList != null && completeComPortList.Length > 0)
            {
                // Port names can be as follows: COM1, COM2, ..., COM100.
                // Some names carry extra characters, so only the digits
                // after COM are kept.

                for (int index = 0; index < completeComPortList.Length; index++)
                {
                    string portName = completeComPortList[index];

                    // Remove COM and get the digits.
                    portName = portName.Replace("COM", string.Empty);

                    // Extract the string number.
                    StringBuilder sbPortName = new StringBuilder(10);
                    sbPortName.Append("COM");
                    // Keeps only the characters that parse as digits. For example, COM12x becomes
                    // 12x after the Replace, and this loop keeps 1 and 2, so the entry becomes
                    // COM12. A name with no digits becomes plain COM. The array entry is
                    // overwritten in place.
                    foreach (char c in portName)
                    {
                        int value;
                        if (Int32.TryParse(c.ToString(), out value))
                        {
                            sbPortName.Append(c);
                        }
                    }

                    completeComPortList[index] = sbPortName.ToString();
                }

                // Sort the string list.
                Array.Sort(completeComPortList,
                    delegate(string first, string second)
                    {
                       // A numeric comparison, so COM2 is placed before COM10.
                       return SortComPorts(first, second);
                    });
            }

            // Get a list of the FTDI COM ports.
            System.Collections.ObjectModel.ReadOnlyCollection<IUsbDevice>
                ftdiUsbDevices =
                WelmeBex.FtdiComm.UsbDevice.GetComPorts();

            // A port counts as FTDI only if its reduced name exactly equals an FTDI device's
            // PortName, so the reduction above must produce the same COMn form.
            foreach (string portName in completeComPortList)
            {
                // See if it is in the FTDI list.
                IUsbDevice ftdiUsbDevice = FindFtdiUsb(ftdiUsbDevices, portName);

                ComPort comPortFtdi;
                if (ftdiUsbDevice != null)
                {
                    // FTDI ports carry their device's latency timer; all other ports get zero.
                    comPortFtdi = new ComPort(portName, true,
                        ftdiUsbDevice.LatencyTimer);
                }
                else
                {
                    comPortFtdi = new ComPort(portName, false, 0);
                }

                comPorts.Add(comPortFtdi);
            }


            // The list keeps the plain numeric order from the sort. FTDI ports are moved ahead of
            // the others only by Sort.
            return comPorts;
        }

        /// <summary>
        /// Describes no com port when used in place of null.
        /// </summary>
        public static readonly ComPort None = new ComPort(
            string.Empty, false, 0);

        #endregion public methods
        #region internal methods

        /// <summary>
        /// Comparison for sorting ComPort objects. It puts FTDI ports first and orders by number
        /// within each group. For example, COM9 (FTDI) precedes COM2 (not FTDI), while two FTDI
        /// ports COM10 and COM2 come out as COM2 then COM10.
        /// </summary>
        internal static int Sort(ComPort first, ComPort second)
        {
            if (first.IsFtdi == second.IsFtdi)
            {
                return SortComPorts(first.PortName, second.PortName);
            }
            if (first.IsFtdi)
            {
                return -1;
            }
            return 1;
        }

        /// <summary>
        /// Sorts based on the number. For example, given the port names
        /// COM2 and COM10, will put COM2 first.
        /// </summary>
        /// <param name="first"></param>
        /// <param name="second"></param>
        /// <returns></returns>
        private static int SortComPorts(string first, string second)
        {
            // Removes every occurrence of COM, so COM10 becomes 10 for the numeric test.
            first = first.Replace("COM", string.Empty);
            second = second.Replace("COM", string.Empty);

            int firstIndex;
            int secondIndex;

            if (Int32.TryParse(first, out firstIndex) &&
                Int32.TryParse(second, out secondIndex))
            {
                // For example, 2 against 10 gives a negative result, so COM2 sorts first, whereas
                // a text comparison would put COM10 first.
                return firstIndex.CompareTo(secondIndex);
            }

            // If either remainder is not a plain integer, such as the empty text left by a bare
            // COM, the stripped strings are compared as text using the culture-sensitive
            // CompareTo.
            return first.CompareTo(second);
        }

        #endregion internal methods
        #region private methods

        /// <summary>
        /// Finds the FTDI device with the given port name.
        /// </summary>
        /// <param name="ftdiUsbDevices">All FTDI ports.</param>
        /// <param name="portName">The port name, e.g., COM1.</param>
        /// <returns></returns>
        private static IUsbDevice FindFtdiUsb(
            System.Collections.ObjectModel.ReadOnlyCollection<IUsbDevice> ftdiUsbDevices,
            string portName)
        {
            IUsbDevice userDevice = null;

            // Scans the list in order and returns the first device whose name is exactly equal. It
            // returns null when none matches, and GetComPorts treats null as a non-FTDI port.
            foreach (IUsbDevice device in ftdiUsbDevices)
            {
                if (device.PortName == portName)
                {
                    userDevice = device;
                    break;
                }
            }

            return userDevice;
        }

        #endregion private methods
    }
}
