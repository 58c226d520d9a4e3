/*
 * Pairs an endpoint name with a byte id, handing both to aebp and aebq.
 */
using App.Core;
using System.Diagnostics;

#pragma warning disable format

namespace Configuration
{
	internal partial class Endpoint
	{
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string name;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private byte id;

		internal Endpoint(string name, byte id)
		{
			aebp = name;
			aebq = id;
		}
	}
}
