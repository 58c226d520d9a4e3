using WelmeBex.Enhanced.Mitsubishi.Tables;
using SQLite;
using System;
using WelmeBex.Enhanced.Common.Database;
using WelmeBex.Enhanced.Mitsubishi.Utilities;

namespace WelmeBex.Enhanced.Mitsubishi.Database
{
    /// <summary>
    /// Provides Mitsubishi database tools
    /// </summary>
    class MitsubishiDatabase : EnhancedDatabase
    {
        /// <summary>
        /// Reported software version as a fresh Version instance on each read, so callers cannot
        /// alter a shared value.
        /// </summary>
        internal static Version SoftwareVersion
        {
            get
            {
                return new Version(4,33,0,1354);
            }
        }

        internal MitsubishiDatabase(string databasePath) : base(databasePath)
        {
        }

        internal override Common.Vehicle CreateVehicle(int year, string make, string model, string option) => new MitsubishiVehicle(year, make, model, option);

        internal override Version GetSoftwareVersion() => SoftwareVersion;

        internal override SQLiteConnection GetNewDatabaseConnection(bool async = true) => OpenConnection(Key, async);

        /// <summary>
        /// Database key exposed only inside this class; the value comes from the nested holder so
        /// it is resolved once, when the holder's static fields initialize.
        /// </summary>
        private static string Key
        {
            get
            {
                return KeyHolder.Value;
            }
        }
        /// <summary>
        /// Nested type whose static field is initialized on first access of Value rather than when
        /// the database class is loaded.
        /// </summary>
        private class KeyHolder
        {
            internal static readonly string Value = "<DATABASE_KEY>";
            private class FirstKeyPart
            {
                private static readonly int startIndex;
                private static readonly int count;
                private static readonly int step;
                private readonly byte[] bytes;
            }
            private class SecondKeyPart
            {
                private static readonly int startIndex;
                private static readonly int count;
                private static readonly int step;
                private readonly byte[] bytes;
            }
            private class ThirdKeyPart
            {
                private static readonly int startIndex;
                private static readonly int count;
                private static readonly int step;
                private readonly byte[] bytes;
            }
        }
    }
}
