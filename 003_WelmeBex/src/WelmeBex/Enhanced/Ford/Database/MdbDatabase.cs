using WelmeBex.Enhanced.Common.Database;
using WelmeBex.Enhanced.Common.Utilities;
using SQLite;

namespace WelmeBex.Enhanced.Ford.Database;

internal abstract class MdbDatabase : EnhancedDatabase
{
    static string Key { get; }

    protected MdbDatabase(string databasePath) : base(databasePath)
    {
    }

    internal override SQLiteConnection GetNewDatabaseConnection(bool async = true) => OpenConnection(Key, async);

    /// <summary>
    /// These nested types hold the fields used to build Key.
    /// </summary>
    class U
    {
        static readonly string p;

        class c
        {
            static readonly int si;
            static readonly int ct;
            static readonly int q;

            readonly byte[] b;
        }

        class I
        {
            static readonly int si;
            static readonly int ct;
            static readonly int q;

            readonly byte[] b;
        }

        class Q
        {
            static readonly int si;
            static readonly int ct;
            static readonly int q;

            readonly byte[] b;
        }
    }
}
