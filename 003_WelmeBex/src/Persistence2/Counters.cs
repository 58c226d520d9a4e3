/*
 * Maps the Counters type to an sqlite-net table through custom table and column attributes. Each
 * attribute passes the name that SchemaDefinitions.gub returns for an AccessLevel to sqlite-net's
 * TableAttribute or ColumnAttribute. The four level names are read from resources once, in a
 * static constructor.
 */
using SQLite;
namespace Persistence2
{
    /// <summary>
    /// Attribute arguments must be compile-time constants, which is why a level enum is passed and
    /// not a name string.
    /// </summary>
    [TableMap(SchemaDefinitions.AccessLevel.Default)]
    public class Counters
    {
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        int first;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        int second;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        int third;
        public Counters()
        {
        }
    }
    partial class SchemaDefinitions
    {
        /// <summary>
        /// Filled once by the static constructor, before any instance or static member of
        /// SchemaDefinitions is used.
        /// </summary>
        static readonly string defaultName;
        static readonly string lowName;
        static readonly string mediumName;
        static readonly string highName;
        public SchemaDefinitions()
        {
        }
        static SchemaDefinitions()
        {
            defaultName = (string)App.Core.ResourceLookup.altw();
            lowName = (string)App.Core.ResourceLookup.agqz();
            mediumName = (string)App.Core.ResourceLookup.altx();
            highName = (string)App.Core.ResourceLookup.alty();
        }
        /// <summary>
        /// The values are implicit, running from Default = 0 to High = 3, so reordering the members
        /// changes their numeric values.
        /// </summary>
        internal enum AccessLevel
        {
            Default,
            Low,
            Medium,
            High
        }
    }
    class TableMapAttribute : TableAttribute
    {
        /// <summary>
        /// The table name sqlite-net sees is whatever gub yields for the level, evaluated when the
        /// attribute is read by reflection.
        /// </summary>
        internal TableMapAttribute(SchemaDefinitions.AccessLevel level) : base(SchemaDefinitions.gub(level))
        {
        }
    }
    class ColumnMapAttribute : ColumnAttribute
    {
        internal ColumnMapAttribute(SchemaDefinitions.AccessLevel level) : base(SchemaDefinitions.gub(level))
        {
        }
    }
}
