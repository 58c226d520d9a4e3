/*
 * Describes one column: name, title, ParameterId, unit, ColumnOptions and a selected flag, plus
 * primary and optional flags that are readonly and fixed once set. ToString returns adjk, the same
 * value KeyMapping sorts its columns by.
 */
using System.Diagnostics;

using Diagnostics;

namespace Domain
{
	public partial class ColumnMapping : ae.CacheEntryBase
	{
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string name;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string title;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private ParameterId parameter;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string unit;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private ColumnOptions options;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private bool selected;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private readonly bool primary;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private readonly bool optional;

		/// <summary>
		/// Returns adjk, so the column shows in the debugger and in text by that value.
		/// </summary>
		public override string ToString()
		{
			return adjk;
		}
	}
}
