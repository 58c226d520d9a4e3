/*
 * Builds the display text for an emissions requirements value. Two named values return fixed text
 * at once. Any other value gets a standard name, and from 0x10 up it may also get a second part
 * after a comma.
 */
using NineRays.Obfuscator;

namespace WelmeBex.OBD2
{
	[Obfuscate]
	public class EmissionsRequirementsPIDResponse : PIDResponse
	{
		EmissionsRequirements emissionRequirements;
		public EmissionsRequirements EmissionsRequirements
		{
			get { return emissionRequirements; }
		}

		public override string ValueDescription
		{
			get
			{
				string returnString = "";
				switch(emissionRequirements)
				{
					case EmissionsRequirements.InboardDiagnostics:
						return "Inboard Diagnostics";
					case EmissionsRequirements.Noncompliance:
						return "Noncompliance";
				}

				// Values below 0x10 name the standard directly; otherwise the upper nibble is used.
				switch ((int)emissionRequirements < 0x10 ? (int)emissionRequirements : (int)emissionRequirements & 0xF0)
				{
					case 0x01:
						returnString += "CARB-OBD";
						break;
					case 0x02:
						returnString += "EPA";
						break;
					case 0x08:
						returnString += "EUROPEAN-OBD";
						break;
					case 0x10:
						returnString += "EOBD AND/OR OBD II";
						break;
					case 0x20:
						returnString += "OBD";
						break;
					case 0x40:
						returnString += "EPA AND OBD";
						break;
					case 0x80:
						returnString += "RESERVED";
						break;
					// Values below 0x10 other than 1, 2 and 8 land here, and so does an upper
					// nibble of 3, 5, 6, 7 or 9 to F once masked.
					default:
						returnString += "Unknown Emissions Requirements";
						break;
				}

				// The selector is 0 below 0x10, so those values get no second part. For example,
				// 0x19 (if it is not one of the two named above) gives "EOBD AND/OR OBD II, CAN
				// SAE J1979-2 / SAE J1939-73", and a lower nibble not listed adds nothing.
				switch ((int)emissionRequirements < 0x10 ? 0 : (int)emissionRequirements & 0x0F)
				{
					case 0x02:
						returnString += ", HDOBD ENGINE";
						break;
					case 0x04:
						returnString += ", HDOBD Vehicle";
						break;
					case 0x08:
						returnString += ", SERVICE TANK C-CAN SAE J1939-74";
						break;
					case 0x09:
						returnString += ", CAN SAE J1979-2 / SAE J1939-73";
						break;
				}
				
				return returnString;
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
