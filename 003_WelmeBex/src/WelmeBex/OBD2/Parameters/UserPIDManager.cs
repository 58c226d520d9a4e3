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

		/// <summary>
		/// Adds the PID to the PIDs in memory, not to the folder; false when one of its id is there.
		/// </summary>
		internal static bool Register(UserPID pid) => userDefinedPIDs.TryAdd(pid.UniqueId, pid);

		internal static void Unregister(UserPID pid) => userDefinedPIDs.Remove(pid.UniqueId);

		/// <summary>
		/// Writes the PIDs one after another to one file, which Read(BinaryReader) reads back.
		/// </summary>
		internal static void Save(IEnumerable<UserPID> pids, string file)
		{
			using var stream = new FileStream(file, FileMode.Create);
			foreach (UserPID pid in pids)
			{
				save(pid, stream);
			}
		}
		#endregion
	}
}
