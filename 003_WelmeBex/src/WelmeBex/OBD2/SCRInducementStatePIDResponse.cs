using System;
using System.Collections.Generic;

namespace WelmeBex.OBD2.Parameters.Responses
{
	public class SCRInducementStatePIDResponse : PIDResponse
	{
		internal SCRInducementStatePIDResponse(PID pid, DateTime timeStamp, double numericValue)
			: base(pid, timeStamp, numericValue)
		{
			setValueDescription((byte)numericValue);
		}

		public override bool HasValueDescription => true;

		/// <summary>
		/// Per SAE J1979 (PID 88) bits 0 to 3 give why the inducement system acts and bit 7 that it
		/// is active.
		/// </summary>
		void setValueDescription(byte state)
		{
			var reasons = new List<string>();
			if ((state & 0x01) != 0) reasons.Add("Reagent level too low");
			if ((state & 0x02) != 0) reasons.Add("Incorrect reagent");
			if ((state & 0x04) != 0) reasons.Add("Deviation of reagent consumption");
			if ((state & 0x08) != 0) reasons.Add("NOx emissions too high");
			if ((state & 0x80) != 0) reasons.Add("Inducement system active");
			ValueDescription = string.Join(", ", reasons);
		}
	}
}
