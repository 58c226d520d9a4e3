namespace WelmeBex.Enhanced.Nissan.Database;

using WelmeBex.Enhanced.Common.Database;
using WelmeBex.Enhanced.Nissan.Tables;
using SQLite;
using System.Diagnostics.CodeAnalysis;

internal partial class NissanDatabase : EnhancedDatabase {
    /// <summary>
    /// The database key is read from KeyHolder.Value on each access.
    /// </summary>
    private static string Key => KeyHolder.Value;

    /// <summary>
    /// Parsed on every access, so the string must stay a valid version.
    /// </summary>
    internal static Version SoftwareVersion => Version.Parse("1.29.0");

    internal NissanDatabase(string databasePath) : base(databasePath) { }

    internal override Common.Vehicle CreateVehicle(int year, string make, string model, string option) => new NissanVehicle(year, make, model, option);

    internal override Version GetSoftwareVersion() => SoftwareVersion;

    internal override SQLiteConnection GetNewDatabaseConnection(bool async = true) => OpenConnection(Key, async);

    #region Comparer Classes

    #region KeyHolder Nested Classes (Unknown and Generated Methods)

    /// <summary>
    /// Only Value is read by this class. The nested classes are never created.
    /// </summary>
    private class KeyHolder {
        internal static readonly string Value = "DATABASE_KEY_PLACEHOLDER";

        public KeyHolder() { }

        /// <summary>
        /// Private constructors prevent instances from being created.
        /// </summary>
        [SuppressMessage("Performance", "CA1812:Avoid uninstantiated internal classes", Justification = "Not Used")]
        private class DecoyKeyOne {
            // This class is not used. Added to help cover up where the real key is.

            private static readonly int timeStamp = (DateTime.Now.Year * 100000000) + (DateTime.Now.Month * 1000000) + (DateTime.Now.Day * 10000) + (DateTime.Now.Hour * 100) + DateTime.Now.Minute;
            /// <summary>
            /// Never assigned, so it keeps the default value 0.
            /// </summary>
            private static readonly int firstMarker;
            private static readonly int secondMarker;

            /// <summary>
            /// The warning is suppressed because nothing reads this member.
            /// </summary>
            [SuppressMessage("Minor Code Smell", "S1144:Unused private types or members should be removed", Justification = "Not Used")]
            private readonly byte[] keyBytes = Convert.FromBase64String("PLACEHOLDER/KEY=");

            private DecoyKeyOne() { }
        }

        [SuppressMessage("Performance", "CA1812:Avoid uninstantiated internal classes", Justification = "Not Used")]
        private class DecoyKeyTwo {
            // This class is not used. Added to help cover up where the real key is.

            private static readonly int timeStamp = (DateTime.Now.Year * 100000000) + (DateTime.Now.Month * 1000000) + (DateTime.Now.Day * 10000) + (DateTime.Now.Hour * 100) + DateTime.Now.Minute;
            private static readonly int firstMarker;
            private static readonly int secondMarker;

            [SuppressMessage("Minor Code Smell", "S1144:Unused private types or members should be removed", Justification = "Not Used")]
            private readonly byte[] keyBytes = Convert.FromBase64String("PLACEHOLDER/KEY=");

            private DecoyKeyTwo() { }
        }

        [SuppressMessage("Performance", "CA1812:Avoid uninstantiated internal classes", Justification = "Not Used")]
        private class DecoyKeyThree {
            // This class is not used. Added to help cover up where the real key is.

            private static readonly int timeStamp = (DateTime.Now.Year * 100000000) + (DateTime.Now.Month * 1000000) + (DateTime.Now.Day * 10000) + (DateTime.Now.Hour * 100) + DateTime.Now.Minute;
            private static readonly int firstMarker;
            private static readonly int secondMarker;

            [SuppressMessage("Minor Code Smell", "S1144:Unused private types or members should be removed", Justification = "Not Used")]
            private readonly byte[] keyBytes = Convert.FromBase64String("PLACEHOLDER/KEY=");

            private DecoyKeyThree() { }
        }
    }

    #endregion KeyHolder Nested Classes (Unknown and Generated Methods)

    private partial class SameDTCDescriptionEqualityComparer : IEqualityComparer<DTC> {
        /// <summary>
        /// The comparison members are in the other part of this partial class.
        /// </summary>
        public SameDTCDescriptionEqualityComparer() { }

        public bool Equals(DTC? x, DTC? y) => x?.Code == y?.Code && x?.Description == y?.Description;

        public int GetHashCode(DTC obj) => HashCode.Combine(obj.Code, obj.Description);
    }

    #endregion
}
