using System.Collections.Generic;
using WelmeBex.OBD2.Communications;
using Debug = System.Diagnostics.Debug;

namespace WelmeBex.OBD2.Parameters
{
	public static partial class UserPIDManager
	{
		#region User-defined PIDs
		/// <summary>
		/// The user-defined PID of that id, or null.
		/// </summary>
		internal static UserPID Find(UniqueId uniqueId)
		{
			return userDefinedPIDs.TryGetValue(uniqueId, out UserPID pid) ? pid : null;
		}
		#endregion
	}
}
