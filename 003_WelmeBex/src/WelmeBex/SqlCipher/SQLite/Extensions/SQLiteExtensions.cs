using WelmeBex.Database.Exceptions;
using WelmeBex.Database.Extensions;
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

    }
}
