using SQLite;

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
