/*
 * A SQLite row that stores, per vehicle, PID address and ECU, the reply length and the bitmap of
 * supported reply bytes.
 */
using SQLite;

namespace WelmeBex.OBD2.Enhanced.Toyota
{
	public class ToyotaPIDResponseDataMap : IVehicleItem
	{
		private int localId = 0;

        /// <summary>
        /// LocalId is an auto-incremented primary key, while Id must be unique across rows.
        /// </summary>
        [PrimaryKey]
		[AutoIncrement]
		[System.Reflection.Obfuscation(Exclude = true)]
		[Preserve(Conditional = true)]
		public int LocalId
		{
			get => this.localId;
			set => this.localId = value;
		}

        [Unique]
		[Preserve(Conditional = false)]
		[System.Reflection.Obfuscation(Exclude = true)]
		public string Id { get; set; }

		[System.Reflection.Obfuscation(Exclude = true)]
		[Preserve(Conditional = true)]
		public int VehicleLocalId { get; set; }

		[System.Reflection.Obfuscation(Exclude = true)]
		[Preserve(Conditional = true)]
		public string VehicleId { get; set; }

		[Preserve(Conditional = true)]
		public ushort PIDAddress { get; set; }

		[Preserve(Conditional = true)]
		public int EcuId { get; set; } = 0;

		[Preserve(Conditional = true)]
		public int ResponseBytesLength { get; set; } = 0;

		[Preserve(Conditional = true)]
		public byte[] SupportedBitMap { get; set; } = Array.Empty<byte>();
	}
}
