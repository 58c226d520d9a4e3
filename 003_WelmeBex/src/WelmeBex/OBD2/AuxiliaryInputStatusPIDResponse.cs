/*
 * Turns an auxiliary input status into display text. Only the applications-in-use state has its
 * own wording.
 */
using NineRays.Obfuscator;

namespace WelmeBex.OBD2
{
	[Obfuscate]
	public class AuxiliaryInputStatusPIDResponse : PIDResponse
	{
		private AuxiliaryInputStatus status;
		
		public AuxiliaryInputStatus AuxiliaryInputStatus
		{
			get { return status; }
		}

		public override string ValueDescription
		{
			get
			{
				switch (status)
				{
					case AuxiliaryInputStatus.ApplicatoinsInUse:
						return "Applications in Use";
					// Unknown and any value not listed both read "Unknown".
					case AuxiliaryInputStatus.Unknown:
					default:
						return "Unknown";
				}
			}
		}

		public override bool HasValueDecsription
		{
			get
			{
				return true;
			}
		}
	}
}
