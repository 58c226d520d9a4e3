using NineRays.Obfuscator;

namespace WelmeBex.OBD2
{
	[Obfuscate]
	public class SupportedPIDsPIDResponse : GenericPIDResponse
	{
		/// <summary>
		/// Never assigned here, so it stays null unless set elsewhere.
		/// </summary>
		private PID[] pids;

		public PID[] PIDs
		{
			get { return pids; }
		}
	}
}
