/*
 * A RetryPolicy that adds an enabled flag, a one-byte mask and a count, all starting at their
 * defaults.
 */
using System.Diagnostics;

using Model;

namespace Domain
{
	public class ColumnFlags : RetryPolicy
    {
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private bool enabled;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private byte mask;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private int count;
	}
}
