/*
 * Write-only result holder: the port and device id are stored in private fields, and the IPAddress
 * setter discards its value.
 */
using System.Net;

namespace WelmeBex.OBD2
{
    public class IxtaVelWiFiIdentifyResult
	{
		int port;
		string deviceId;

        public IPAddress IPAddress
        {
            set { }
        }

		public int Port 
		{ 
			set
			{
				this.port = value;
			}
		}

        public string DeviceId
        {
            set
            {
                this.deviceId = value;
            }
        }

		public IxtaVelWiFiIdentifyResult()
		{
		}
	}
}
