using System.Reflection;
using SQLite;
using WelmeBex.DtcDatabase.Tables;

namespace WelmeBex.DtcDatabase.Database
{
	internal partial class DtcDatabase : IDisposable
	{
		/// <summary>
		/// Read through a property so callers never touch the nested key holder directly.
		/// </summary>
		private static string Key => KeyStore.DatabaseKey;

		private protected readonly string databasePath;
		protected SQLiteConnection sqlConnection;

		/// <summary>
		/// The generic code and failure type texts the tables are built from, one "key=text" a line.
		/// </summary>
		private const string GenericDescriptionsResource = "WelmeBex.DtcDatabase.Data.GenericDtcDescriptions.txt";

		/// <summary>
		/// Names the generic descriptions the tables are built from: the SHA-256 of their text.
		/// </summary>
		internal static string Signature
		{
			get
			{
				using var stream = Assembly.GetExecutingAssembly().GetManifestResourceStream(GenericDescriptionsResource);
				return Convert.ToHexString(System.Security.Cryptography.SHA256.HashData(stream));
			}
		}

		internal DtcDatabase(string databasePath)
		{
			this.databasePath = databasePath;
			sqlConnection = new SQLiteConnection(databasePath);
		}

		/// <summary>
		/// Creates the tables that the table classes declare and fills them with the generic
		/// descriptions: each code gets one text for both formats, and a failure type row for every
		/// generic failure type byte.
		/// </summary>
		internal void Build()
		{
			sqlConnection.CreateTable<Dtc>();
			sqlConnection.CreateTable<DtcDescription>();
			sqlConnection.CreateTable<FailureType>();
			sqlConnection.CreateTable<FtbDescription>();

			var codes = new List<KeyValuePair<string, string>>();
			var failureTypes = new List<KeyValuePair<byte, FtbDescription>>();
			using (var reader = new StreamReader(Assembly.GetExecutingAssembly().GetManifestResourceStream(GenericDescriptionsResource)))
			{
				string line;
				while ((line = reader.ReadLine()) != null)
				{
					int separator = line.IndexOf('=');
					if (line.StartsWith('#') || separator < 0)
					{
						continue;
					}

					string key = line.Substring(0, separator);
					string text = line.Substring(separator + 1);
					if (key.Length == 2)
					{
						failureTypes.Add(new KeyValuePair<byte, FtbDescription>(Convert.ToByte(key, 16), new FtbDescription { Description = text }));
					}
					else
					{
						codes.Add(new KeyValuePair<string, string>(key, text));
					}
				}
			}

			sqlConnection.RunInTransaction(() =>
			{
				sqlConnection.InsertAll(failureTypes.Select(ftb => ftb.Value));
				foreach (var code in codes)
				{
					var description = new DtcDescription { Description = code.Value };
					sqlConnection.Insert(description);
					var dtc = new Dtc { Code = code.Key, Description00Id = description.Id, Description04Id = description.Id };
					sqlConnection.Insert(dtc);
					sqlConnection.InsertAll(failureTypes.Select(ftb => new FailureType { Value = ftb.Key, DtcId = dtc.Id, DescriptionId = ftb.Value.Id }));
				}
			});
		}

		/// <summary>
		/// Looks up the text of a code in the given format, followed by the text of its failure type
		/// byte when the code has one; null when the code is not in the database.
		/// </summary>
		internal string GetDescription(string code, DtcFormat dtcFormat, byte failureType)
		{
			Dtc dtc = sqlConnection.Table<Dtc>().FirstOrDefault(row => row.Code == code);
			if (dtc == null)
			{
				return null;
			}

			int descriptionId = dtcFormat == DtcFormat.Format04 ? dtc.Description04Id : dtc.Description00Id;
			string description = sqlConnection.Find<DtcDescription>(descriptionId)?.Description;
			FailureType failure = sqlConnection.Table<FailureType>().FirstOrDefault(row => row.DtcId == dtc.Id && row.Value == failureType);
			if (failure != null)
			{
				description += " - " + sqlConnection.Find<FtbDescription>(failure.DescriptionId).Description;
			}

			return description;
		}

		public void Dispose()
		{
			sqlConnection.Dispose();
		}

		/// <summary>
		/// Holds key material privately inside the database class; only DatabaseKey is reachable
		/// from outside it.
		/// </summary>
		private class KeyStore
		{
			internal static readonly string DatabaseKey = "DTC_DATABASE_KEY_PLACEHOLDER";
			private static readonly string SecondaryKey = "DTC_DATABASE_SECONDARY_KEY_PLACEHOLDER";

			private class Cipher
			{
				private static readonly int seed;
				private static readonly int mask;

				private readonly byte[] buffer;
			}
		}
	}
}
