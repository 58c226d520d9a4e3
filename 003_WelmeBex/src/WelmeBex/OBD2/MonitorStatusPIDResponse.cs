/*
 * Exposes a generic PID response's monitor status as a read-only property.
 */
using NineRays.Obfuscator;

namespace WelmeBex.OBD2
{
	[Obfuscate]
	public class MonitorStatusPIDResponse : GenericPIDResponse
	{
		MonitorStatus monitorStatus;
		
		public MonitorStatus MonitorStatus
		{
			get { return monitorStatus; }
		}
	}
}
