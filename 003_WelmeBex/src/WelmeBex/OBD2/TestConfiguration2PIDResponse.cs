using NineRays.Obfuscator;

namespace WelmeBex.OBD2
{
	[Obfuscate]
	public class TestConfiguration2PIDResponse : GenericPIDResponse
	{
		/// <summary>
		/// A raw value of 65535 scales to about 31.9995.
		/// </summary>
		private double massAirFlowScale = 32.0 / 65536;

		public double MassAirFlowScale
		{
			get { return massAirFlowScale; }
		}
	}
}
