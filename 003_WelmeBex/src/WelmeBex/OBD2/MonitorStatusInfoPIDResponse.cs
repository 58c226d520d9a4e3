/*
 * Exposes the monitor status information of a generic PID response as a read-only property.
 */
using NineRays.Obfuscator;

namespace WelmeBex.OBD2
{
	[Obfuscate]
	public class MonitorStatusInfoPIDResponse : GenericPIDResponse
	{
		private MonitorStatusInfo monitorStatusInfo;
		
		public MonitorStatusInfo MonitorStatusInfo
		{
			get { return monitorStatusInfo; }
		}
	}
}
