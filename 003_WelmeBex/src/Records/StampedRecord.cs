/*
 * Passes a fixed record kind and the time to the base, then keeps the label and source.
 */
using System;

namespace Records
{
	public partial class StampedRecord : TimestampedBase
	{
		/// <summary>
		/// Kind is always RecordKind.PROXY, whatever the caller passes.
		/// </summary>
		internal StampedRecord(string p, string x, DateTime y)
			: base(RecordKind.PROXY, y)
		{
			Label = p;
			Source = x;
		}
	}
}
