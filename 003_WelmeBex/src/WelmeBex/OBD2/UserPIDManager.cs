using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Globalization;

namespace WelmeBex.OBD2.Parameters
{
	public static partial class UserPIDManager
	{
		private static string userDefinedPIDPath;
		public static string UserDefinedPIDPath
		{
			get { return userDefinedPIDPath; }
		}
		private static readonly string FileVersion = "4";

		public static readonly string FileExtension = ".2upid";

		private static readonly Dictionary<UniqueId, UserPID> userDefinedPIDs = new Dictionary<UniqueId, UserPID>();

		/// <summary>
		/// Files are read in the order the file system returns; a file of another version is skipped
		/// and the rest are loaded.
		/// </summary>
		private static void loadExistingPIDs()
		{
			if (!Directory.Exists(UserDefinedPIDPath))
			{
				return;
			}
			
			string[] pidFiles = Directory.GetFiles(UserDefinedPIDPath, "*" + FileExtension);

			foreach (string file in pidFiles)
			{
				// Adding after the stream is closed; a duplicate UniqueId across files throws
				// here.
				AdvancedUserPID pid = ReadOfThisVersion(file);
				if (pid != null)
				{
					AddUserDefinedPID(pid, true);
				}
			}
		}

		/// <summary>
		/// The user-defined PIDs added or loaded so far.
		/// </summary>
		public static IEnumerable<UserPID> UserDefinedPIDs => userDefinedPIDs.Values;

		/// <summary>
		/// Reads a PID file as Save or ExportUserDefinedPID wrote it.
		/// </summary>
		public static AdvancedUserPID Read(string file)
		{
			using (FileStream stream = new FileStream(file, FileMode.Open))
			{
				return Read(new BinaryReader(stream));
			}
		}

		/// <summary>
		/// Reads a PID file as Read does; null for a file of another version, which is skipped.
		/// </summary>
		internal static AdvancedUserPID ReadOfThisVersion(string file)
		{
			try
			{
				return Read(file);
			}
			catch (InvalidOperationException)
			{
				return null;
			}
		}

		/// <summary>
		/// Reads the next PID that save wrote to the reader's stream.
		/// </summary>
		internal static AdvancedUserPID Read(BinaryReader reader)
		{
			{
				// Header order must match save: version, name, manufacturer, number, enhanced
				// flag.
				string version = reader.ReadString();
				if (version != FileVersion)
				{
					throw new InvalidOperationException("Incompatible version");
				}
				string name = reader.ReadString();
				string manufacturer = reader.ReadString();
				int userPIDNumber = reader.ReadInt32();
				bool isEnhanced = reader.ReadBoolean();
				// The rest of the record is the PID's own settings, as ToXmlComplete wrote them.
				return AdvancedUserPID.FromXml(reader.ReadString());
			}
		}

		public static void Save(UserPID pid)
		{
			// The file name comes from the PID's unique id, so two PIDs with the same name keep a file
			// each.
			using (var stream = new FileStream(Path.Combine(UserDefinedPIDPath, pid.UniqueId + FileExtension), FileMode.Create))
			{
				save(pid, stream);
			}
		}

		private static void save(UserPID pid, Stream stream)
		{
			BinaryWriter writer = new BinaryWriter(stream);
			// Field order must match loadExistingPIDs.
			writer.Write(FileVersion);
			writer.Write(pid.Name);
			writer.Write((pid as AdvancedUserPID)?.Manufacturer ?? string.Empty);
			writer.Write(pid.Number);
			writer.Write(false);

			var settings = new StringWriter(CultureInfo.InvariantCulture);
			using (XmlWriter xmlWriter = XmlWriter.Create(settings))
			{
				xmlWriter.WriteStartElement("UserPID");
				pid.ToXmlComplete(xmlWriter, CultureInfo.InvariantCulture);
				xmlWriter.WriteEndElement();
			}
			writer.Write(settings.ToString());
			writer.Flush();
		}

		private static void Delete(UserPID pid)
		{
			// The file is found by the PID it holds, so a file named by the PID's name, as saved
			// before, is found as well.
			foreach (var file in Directory.GetFiles(UserDefinedPIDPath, "*" + FileExtension))
			{
				if (ReadOfThisVersion(file)?.UniqueId.Equals(pid.UniqueId) == true)
				{
					File.Delete(file);
				}
			}
		}

		public static void Initialize(string userDefinedPIDPath)
		{
			UserPIDManager.userDefinedPIDPath = userDefinedPIDPath;

			loadExistingPIDs();
		}

		public static void Uninitialize()
		{
			userDefinedPIDs.Clear();
		}

		public static void AddUserDefinedPID(UserPID userDefinedPID)
		{
			// Registered before saving, so a duplicate throws before any file is written.
			AddUserDefinedPID(userDefinedPID, false);

			Save(userDefinedPID);
		}

		private static void AddUserDefinedPID(UserPID userDefinedPID, bool addingFromFile)
		{
			// Duplicates by UniqueId are rejected whether added by the user or from a file.
			if (userDefinedPIDs.ContainsKey(userDefinedPID.UniqueId))
			{
				throw new ArgumentException("There is already a UserPID for that Year, EcuId, and Userpid number");
			}

			if (!addingFromFile)
			{
				userDefinedPIDs.Add(userDefinedPID.UniqueId, userDefinedPID);
			}
			else
			{
				userDefinedPIDs.Add(userDefinedPID.UniqueId, userDefinedPID);
			}
		}

		public static void RemoveUserDefinedPID(UserPID userDefinedPID)
		{
			userDefinedPIDs.Remove(userDefinedPID.UniqueId);
				Delete(userDefinedPID);
		}

		public static void RemoveAllUserDefinedPIDs()
		{
			// Clears memory first, then deletes every matching file in the folder, including ones
			// never loaded.
			userDefinedPIDs.Clear();
			foreach (var file in Directory.GetFiles(UserDefinedPIDPath, "*" + FileExtension))
			{
				File.Delete(file);
			}
		}

		public static void ExportUserDefinedPID(UserPID userDefinedPID, string folderPath)
		{
			// Writes the same format as Save, so an exported file can be loaded from the PID
			// folder.
			using (var stream = new FileStream(Path.Combine(folderPath, string.Format("{0}{1}", userDefinedPID.Name, UserPIDManager.FileExtension)), FileMode.Create))
			{
				save(userDefinedPID, stream);
			}
		}
	}
}
