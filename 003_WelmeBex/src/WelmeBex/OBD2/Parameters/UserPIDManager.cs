using System.Collections.Generic;
using WelmeBex.OBD2.Communications;
using Debug = System.Diagnostics.Debug;

namespace WelmeBex.OBD2.Parameters
{
	public static class UserPIDManager
	{
		#region User-defined PIDs
		/// <summary>
		/// The version number of the User-defined PID files
		/// </summary>
		private static readonly string FileVersion;

		/// <summary>
		/// Extension that user-defined PID files are saved and loaded with.
		/// </summary>
		public static readonly string FileExtension;

		/// <summary>
		/// Keyed by UniqueId, so a second definition with the same id replaces or collides with the
		/// first instead of adding another entry.
		/// </summary>
		private static readonly Dictionary<UniqueId, UserPID> userDefinedPIDs = new Dictionary<UniqueId, UserPID>();

		private static string userDefinedPIDPath;

		/// <summary>
		/// the path that the UserPIDManager uses for storing custom user
		/// PID definition data
		/// </summary>
		public static string UserDefinedPIDPath { get => userDefinedPIDPath; }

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
