/*
 * Holds the connection type and the enabled, switching and forced flags for its owning manager.
 */
using System.Diagnostics;

namespace Diagnostics
{
	public class NetworkModeController : Holder
	{
		internal NetworkModeController(ConnectionManager owner) : base(owner)
		{
		}

		private Model.ConnectionType connectionType;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private bool isEnabled;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private bool isSwitching;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private bool isForced;

		/// <summary>
		/// Starts as None. The flags start false, and the connection type keeps its default until
		/// it is assigned.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private Model.LinkMode linkMode = Model.LinkMode.None;
	}
}
