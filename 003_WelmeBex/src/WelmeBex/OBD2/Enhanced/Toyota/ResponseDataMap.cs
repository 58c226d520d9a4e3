/*
 * Abstract per-ECU, per-address map of a reply's length and supported bitmap; subclasses decide
 * which byte indexes a reply includes.
 */
namespace WelmeBex.OBD2.Enhanced.Toyota
{
	internal abstract class ResponseDataMap
	{
		protected readonly int responseBytesLength = 0;
		protected readonly byte[] supportedBitMap = Array.Empty<byte>();
		private readonly int ecuId;
		private readonly ushort address;

		internal abstract bool IsByteIncludedInResponse(int index);

		internal int EcuId => this.ecuId;

		internal ushort Address => this.address;
	}
}
