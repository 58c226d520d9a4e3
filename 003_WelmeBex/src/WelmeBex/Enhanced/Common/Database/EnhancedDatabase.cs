using System;

using WelmeBex.Enhanced.Common.Tables;
using WelmeBex.SqlCipher.SQLite.Extensions;
using SQLite;

namespace WelmeBex.Enhanced.Common.Database
{
        internal abstract partial class EnhancedDatabase : IDisposable
    {
        protected readonly string databasePath;

        protected SQLiteConnection sqlConnection;

        protected EnhancedDatabase(string databasePath)
        {
            this.databasePath = databasePath;
        }

        internal bool IsOpen => sqlConnection != null;

        internal void Open() => sqlConnection ??= GetNewDatabaseConnection(false);

        internal void Close()
        {
            sqlConnection?.Close();
            sqlConnection = null;
        }

        /// <summary>
        /// Opens the database file read-only and keys it; a connection for async use is serialised.
        /// </summary>
        protected SQLiteConnection OpenConnection(string key, bool async)
        {
            var connection = new SQLiteConnection(databasePath, SQLiteOpenFlags.ReadOnly | (async ? SQLiteOpenFlags.FullMutex : SQLiteOpenFlags.NoMutex));
            connection.SetKey(key);
            return connection;
        }

        internal Version GetDatabaseVersion()
        {
            var version = sqlConnection.Table<DatabaseVersion>().OrderByDescending(v => v.Id).FirstOrDefault();
            return version == null ? new Version(0, 0) : new Version(version.Major, version.Minor);
        }

        /// <summary>
        /// Splits a short version such as "2.17" into its release (2) and build (17) numbers.
        /// </summary>
        protected static void GetSoftwareReleaseAndBuildNumbers(string shortVersion, out int releaseNumber, out int buildNumber)
        {
            var parts = shortVersion.Split('.');
            releaseNumber = parts.Length > 0 && int.TryParse(parts[0], out var release) ? release : 0;
            buildNumber = parts.Length > 1 && int.TryParse(parts[1], out var build) ? build : 0;
        }

        internal abstract WelmeBex.Enhanced.Common.Vehicle CreateVehicle(int year, string make, string model, string option);

        /// <summary>
        /// The make, model and option of each vehicle of the year that the database holds, read
        /// by VehicleNamesQuery; a vehicle read without a make has the manufacturer's.
        /// </summary>
        internal virtual List<(string Make, string Model, string Option)> GetVehicleNames(int year, string manufacturer) =>
            sqlConnection.Query<VehicleName>(VehicleNamesQuery, year).Select(v => (v.Make ?? manufacturer, v.Model, v.Option)).ToList();

        /// <summary>
        /// The names of the year's vehicles (the year its one parameter), from the vehicle, make,
        /// model and option tables; a database without a make table selects no make.
        /// </summary>
        protected virtual string VehicleNamesQuery =>
            "SELECT VehicleMake.Name AS Make, VehicleModel.Name AS Model, VehicleOption.Name AS Option FROM Vehicle " +
            "JOIN VehicleMake ON VehicleMake.Id = Vehicle.MakeId JOIN VehicleModel ON VehicleModel.Id = Vehicle.ModelId " +
            "LEFT JOIN VehicleOption ON VehicleOption.Id = Vehicle.OptionId WHERE Vehicle.Year = ?";

        /// <summary>
        /// A row of the vehicle names read.
        /// </summary>
        protected class VehicleName
        {
            public string Make { get; set; }

            public string Model { get; set; }

            public string Option { get; set; }
        }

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
