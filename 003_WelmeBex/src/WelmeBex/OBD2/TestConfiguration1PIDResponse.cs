using NineRays.Obfuscator;

namespace WelmeBex.OBD2
{
	[Obfuscate]
	public class TestConfiguration1PIDResponse : GenericPIDResponse
	{
		/// <summary>
		/// Each scale spreads a 16-bit raw reading over its range, e.g. 2.0/65536 maps 65535 to
		/// just under 2.0.
		/// </summary>
		private double equivalenceRatioScale = 2.0/65536;
		private double oxygenSensorVoltageScale = 8.0/65536;
		private double oxygenSensorCurrentScale = 256.0/65536;
		private double intakeManifoldPressureScale = 2.0/65536;

		public double EquivalenceRatioScale
		{
			get { return equivalenceRatioScale; }
		}

		public double OxygenSensorVoltageScale
		{
			get { return oxygenSensorVoltageScale; }
		}

		public double OxygenSensorCurrentScale
		{
			get { return oxygenSensorCurrentScale; }
		}

		public double IntakeManifoldPressureScale
		{
			get { return intakeManifoldPressureScale; }
		}
	}
}
