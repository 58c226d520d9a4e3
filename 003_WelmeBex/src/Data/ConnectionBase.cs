/*
 * Abstract base for SQLite connections, holding the connection string and an SQLiteConnection that
 * derived classes open. Subclasses supply value creation, version lookup and connection opening.
 * Dispose hands cleanup to gui.
 */
using SQLite;
using System;
namespace Data
{
    internal abstract partial class ConnectionBase : IDisposable
    {
        protected readonly string ConnectionString;
        /// <summary>
        /// Not readonly and not set here, so it stays null until a derived class assigns it.
        /// </summary>
        protected SQLiteConnection Connection;
        protected const int MaxParameters = 999;
        internal abstract Packaging.FormattedValue CreateValue(int code, string title, string detail, string note);
        internal abstract Version GetVersion();
        /// <summary>
        /// When no argument is given, enable defaults to true.
        /// </summary>
        internal abstract SQLiteConnection OpenConnection(bool enable = true);
        protected ConnectionBase(string connectionString)
        {
            ConnectionString = connectionString;
        }
        public void Dispose()
        {
            gui();
        }
    }
}
