using NineRays.Obfuscator;

namespace WelmeBex.OBD2
{
	[Obfuscate]
	public class SCRInducementStatePIDResponse : PIDResponse
	{
		/// <summary>
		/// The body is empty, so the state byte has no effect.
		/// </summary>
		void setValueDescription(byte state)
		{

		}
	}
}
