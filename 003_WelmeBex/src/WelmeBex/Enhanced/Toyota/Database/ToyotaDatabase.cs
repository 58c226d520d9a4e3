using WelmeBex.Enhanced.Common.Database;
using WelmeBex.Enhanced.Common.Tables;
using WelmeBex.Enhanced.Toyota.Tables;
using SQLite;
using System;
using System.Collections.Generic;

namespace WelmeBex.Enhanced.Toyota.Database
{
    /// <summary>
    /// Represents a database that contains protocol definitions and vehicles.
    /// </summary>
    internal partial class ToyotaDatabase : EnhancedDatabase
    {
        internal partial class SameEcuIdEqualityComparer : IEqualityComparer<WelmeBex.Enhanced.Toyota.Tables.Module>
        {
            public bool Equals(WelmeBex.Enhanced.Toyota.Tables.Module x, WelmeBex.Enhanced.Toyota.Tables.Module y) => x?.EcuId == y?.EcuId;

            public int GetHashCode(WelmeBex.Enhanced.Toyota.Tables.Module obj) => obj.EcuId;
        }

        internal ToyotaDatabase(string databasePath) : base(databasePath)
        {
        }

        internal override Common.Vehicle CreateVehicle(int year, string make, string model, string option) => new ToyotaVehicle(year, make, model, option);

        internal override Version GetSoftwareVersion() => SoftwareVersion;

        internal override SQLiteConnection GetNewDatabaseConnection(bool async = true) => OpenConnection(Key, async);
        /// <summary>
        /// Holds the pieces that together yield the database key, so the key string never appears
        /// whole as a single field.
        /// </summary>
        private class KeyProvider
        {
            /// <summary>
            /// Shared source string that each segment class reads its bytes from.
            /// </summary>
            private static readonly string encodedValue;

            /// <summary>
            /// Each segment carries its own start index, count and step into the source string, so
            /// the three must stay in step with it.
            /// </summary>
            private class FirstSegment
            {
                private static readonly int startIndex;
                private static readonly int count;
                private static readonly int step;
                private readonly byte[] bytes;
            }
            private class SecondSegment
            {
                private static readonly int startIndex;
                private static readonly int count;
                private static readonly int step;
                private readonly byte[] bytes;
            }
            private class ThirdSegment
            {
                private static readonly int startIndex;
                private static readonly int count;
                private static readonly int step;
                private readonly byte[] bytes;
            }
        }
        /// <summary>
        /// Read-only and static, so every instance of this database shares one version value.
        /// </summary>
        internal static Version SoftwareVersion { get; }
        /// <summary>
        /// Static and private, so only this class can read the key.
        /// </summary>
        private static string Key { get; }
    }
}
