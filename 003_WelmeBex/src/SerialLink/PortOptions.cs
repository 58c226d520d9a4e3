/*
 * Holds immutable port options (a name, a flag and an id byte) that are fixed when constructed,
 * plus one shared default instance.
 */
using App.Core;
using System.Diagnostics;

#pragma warning disable format

namespace SerialLink
{
	public partial class PortOptions
	{
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private readonly string name;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private readonly bool flag;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private readonly byte id;

		public override string ToString()
		{
			return aebi;
		}

		internal PortOptions(string name, bool flag, byte id)
		{
			this.name = name;
			this.flag = flag;
			this.id = id;
		}

		/// <summary>
		/// Every caller shares this one instance; its readonly fields stop any change from leaking
		/// between users.
		/// </summary>
		public static readonly PortOptions Empty = new PortOptions(string.Empty, false, 0);
	}
}
