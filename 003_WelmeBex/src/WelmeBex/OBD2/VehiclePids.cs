/*
 * Holds, for one ECU, eight 32-bit masks named for the blocks 00 to E0, and can merge another set
 * into them.
 */
using NineRays.Obfuscator;

namespace WelmeBex.OBD2
{
	[Obfuscate]
	public class VehiclePids
	{
		string ecu;
		/// <summary> CAN Id (or "ECU") 
		/// </summary>
		public string Ecu
		{
			get { return ecu; }
			internal set { ecu = value; }
		}

		EcuId ecuId;
		internal EcuId EcuId { get { return ecuId; } set { ecuId = value; } }
		public uint Pids00 { get; internal set; }
		public uint Pids20 { get; internal set; }
		public uint Pids40 { get; internal set; }
		public uint Pids60 { get; internal set; }
		public uint Pids80 { get; internal set; }
		public uint PidsA0 { get; internal set; }
		public uint PidsC0 { get; internal set; }
		public uint PidsE0 { get; internal set; }

		/// <summary>
		/// Merges by bitwise OR, so a bit stays set once any merged set has it: 0x80000000 |
		/// 0x00000001 gives 0x80000001. Ecu and EcuId are left unchanged.
		/// </summary>
		internal void AddPids(VehiclePids pidsNew)
		{
			this.Pids00 |= pidsNew.Pids00;
			this.Pids20 |= pidsNew.Pids20;
			this.Pids40 |= pidsNew.Pids40;
			this.Pids60 |= pidsNew.Pids60;
			this.Pids80 |= pidsNew.Pids80;
			this.PidsA0 |= pidsNew.PidsA0;
			this.PidsC0 |= pidsNew.PidsC0;
			this.PidsE0 |= pidsNew.PidsE0;
		}
	}

}
