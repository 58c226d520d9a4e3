using System.Runtime.CompilerServices;
using SQLite;

namespace WelmeBex.SqlCipher.SQLite.Extensions
{
    internal static class SQLiteExtensions
    {
        /// <summary>
        /// The key is placed inside single quotes, so a key containing a quote character would end
        /// the string early.
        /// </summary>
        static readonly string PragmaKeyFormatString = "PRAGMA key = \x0027{0}\x0027;";
        static readonly string PragmaRekeyFormatString = "PRAGMA rekey = \x0027{0}\x0027;";
        /// <summary>
        /// These settings have to match the ones the database was created with, or it cannot be
        /// opened.
        /// </summary>
        static readonly string PragmaSQLCipher3PageSize = "PRAGMA cipher_page_size = 4096;";
        /// <summary>
        /// Number of key derivation rounds; a higher count makes opening slower.
        /// </summary>
        static readonly string PragmaSQLCipher3KDFIterations = "PRAGMA kdf_iter = 256000;";
        static readonly string PragmaSQLCipher3HMACAlgorithm = "PRAGMA cipher_hmac_algorithm = HMAC_SHA512;";
        static readonly string PragmaSQLCipher3KDFAlgorithm = "PRAGMA cipher_kdf_algorithm = PBKDF2_HMAC_SHA512;";
        /// <summary>
        /// Disables the library's clearing of memory, which trades that protection for speed.
        /// </summary>
        static readonly string PragmaSQLCipherDisableMemorySecurity = "PRAGMA cipher_memory_security = OFF;";
        /// <summary>
        /// SQLite3 Multiple Ciphers reads SQLCipher files once its cipher scheme is set to SQLCipher;
        /// SQLCipher itself ignores this pragma.
        /// </summary>
        static readonly string PragmaSQLCipherScheme = "PRAGMA cipher = 'sqlcipher';";

        /// <summary>
        /// sqlite-net sets the plain e_sqlite3 provider in its static constructor; the encrypting
        /// build replaces it once, before any connection is opened.
        /// </summary>
        [ModuleInitializer]
        internal static void UseEncryptingProvider()
        {
            RuntimeHelpers.RunClassConstructor(typeof(SQLiteConnection).TypeHandle);
            SQLitePCL.raw.SetProvider(new SQLitePCL.SQLite3Provider_sqlite3mc());
        }

        /// <summary>
        /// Keys the connection with the SQLCipher settings the databases were made with. This must
        /// run before anything else is read from the connection.
        /// </summary>
        internal static void SetKey(this SQLiteConnection connection, string key)
        {
            connection.ExecuteScalar<string>(PragmaSQLCipherScheme);
            connection.ExecuteScalar<string>(PragmaSQLCipher3PageSize);
            connection.ExecuteScalar<string>(PragmaSQLCipher3KDFIterations);
            connection.ExecuteScalar<string>(PragmaSQLCipher3HMACAlgorithm);
            connection.ExecuteScalar<string>(PragmaSQLCipher3KDFAlgorithm);
            connection.ExecuteScalar<string>(PragmaSQLCipherDisableMemorySecurity);
            connection.ExecuteScalar<string>(string.Format(PragmaKeyFormatString, key));
        }

    }
}
