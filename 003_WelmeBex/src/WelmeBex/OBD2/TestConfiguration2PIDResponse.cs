using System;

namespace WelmeBex.OBD2.Parameters.Responses
{
	public partial class TestConfiguration2PIDResponse
	{
		/// <summary>
		/// A raw value of 65535 scales to about 31.9995.
		/// </summary>
		private double massAirFlowScale = 32.0 / 65536;

		/// <summary>
		/// Per SAE J1979 (PID 50) A is the largest air flow rate in tens of g/s; a zero byte keeps
		/// the default scale.
		/// </summary>
		internal TestConfiguration2PIDResponse(PID pid, DateTime timeStamp, ReadOnlySpan<byte> data)
			: base(pid, timeStamp, data[0])
		{
			if (data[0] != 0) massAirFlowScale = data[0] * 10 / 65536.0;
		}
	}
}
