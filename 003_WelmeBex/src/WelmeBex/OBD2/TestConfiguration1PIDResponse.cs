using System;

namespace WelmeBex.OBD2.Parameters.Responses
{
	public partial class TestConfiguration1PIDResponse
	{
		/// <summary>
		/// Each scale spreads a 16-bit raw reading over its range, e.g. 2.0/65536 maps 65535 to
		/// just under 2.0.
		/// </summary>
		private double equivalenceRatioScale = 2.0/65536;
		private double oxygenSensorVoltageScale = 8.0/65536;
		private double oxygenSensorCurrentScale = 256.0/65536;
		private double intakeManifoldPressureScale = 2.0/65536;

		/// <summary>
		/// Per SAE J1979 (PID 4F) A is the largest equivalence ratio, B the largest oxygen sensor
		/// voltage, C the largest current in mA and D the largest manifold pressure in tens of kPa;
		/// a zero byte keeps the default scale.
		/// </summary>
		internal TestConfiguration1PIDResponse(PID pid, DateTime timeStamp, ReadOnlySpan<byte> data)
			: base(pid, timeStamp, data[0])
		{
			if (data[0] != 0) equivalenceRatioScale = data[0] / 65536.0;
			if (data[1] != 0) oxygenSensorVoltageScale = data[1] / 65536.0;
			if (data[2] != 0) oxygenSensorCurrentScale = data[2] / 65536.0;
			if (data[3] != 0) intakeManifoldPressureScale = data[3] * 10 / 255.0;
		}
	}
}
