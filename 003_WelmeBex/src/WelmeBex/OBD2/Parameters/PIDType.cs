/*
 * Categories of PID, numbered from 1 up to 0x12 with no gaps. No member is 0, so default(PIDType)
 * is an unnamed value.
 */
using System.Reflection;
using System.ComponentModel.DataAnnotations;

namespace WelmeBex.OBD2.Parameters
{
	[Obfuscation(Exclude = false)]
	public enum PIDType
	{
		SAE = 0x01,

		Adapter = 0x02,
		
		Calculated = 0x03,
		
		AdvancedUser = 0x04,
		
		External = 0x05,
		
		Plugin = 0x06,
		
		FordEnhanced = 0x07,

		MazdaEnhanced = 0x08,

		ToyotaEnhanced = 0x09,
		
		Gps = 0x0A,
		
		Fuel = 0x0B,
		
		Sensor = 0x0C,
		
		Trip = 0x0D,

		NissanEnhanced = 0x0E,

		FcaEnhanced = 0x0F,

		MitsubishiEnhanced = 0x10,

		System = 0x11,

        HybridEV = 0x12
    }
}
