using System;

using WelmeBex.Enhanced.Common.Tables;
using SQLite;

namespace WelmeBex.Enhanced.Common.Database
{
        internal abstract partial class EnhancedDatabase : IDisposable
    {
        protected readonly string databasePath;

        protected SQLiteConnection sqlConnection;

        internal abstract WelmeBex.Enhanced.Common.Vehicle CreateVehicle(int year, string make, string model, string option);

        /// <summary>
        /// Only the major numbers are compared, so a database whose major is at least the software
        /// major counts as compatible whatever its minor. For example, database 3.0 with software
        /// 3.9 is compatible, and database 2.9 is not.
        /// </summary>
        internal bool IsDatabaseCompatible => GetDatabaseVersion().Major >= GetSoftwareVersion().Major;
        internal abstract Version GetSoftwareVersion();

        /// <summary>
        /// The async parameter defaults to true, so callers that pass nothing get the async form.
        /// </summary>
        internal abstract SQLiteConnection GetNewDatabaseConnection(bool async = true);

        /// <summary>
        /// Only the connection is released, and only when called from Dispose. Calling it twice
        /// reaches Close again on the same connection.
        /// </summary>
        void Dispose(bool disposing)
        {
            if (disposing)
            {
                sqlConnection?.Close();
            }
        }

        #region IDisposable Support

        public void Dispose()
        {
            Dispose(true);
        }

        #endregion
    }
}
