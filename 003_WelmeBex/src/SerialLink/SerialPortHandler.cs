/*
 * Owns a SerialPort for each handler, hooking pfm to its error events and unhooking it before the
 * port is disposed.
 */
using System.IO.Ports;
using Results;
using Tokens;

#pragma warning disable format

namespace SerialLink
{
	internal partial class SerialPortHandler : AdapterLink, IPort
	{
		public SerialPortHandler(AdapterOptions options) : base(options)
		{
			serialPort.ErrorReceived += pfm;
		}
		
		public override void Dispose()
		{
			using (SerialPort port = serialPort)
			{
				// Clearing the field first makes a repeated Dispose find null and do nothing.
				serialPort = null;
				if (port != null)
				{
					port.ErrorReceived -= pfm;
				}
			}
		}

		private SerialPort serialPort = new SerialPort();
	}
}
