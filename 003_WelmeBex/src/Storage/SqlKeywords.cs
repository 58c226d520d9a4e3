/*
 * Supplies the names sqlite-net uses for tables and columns. ValueKind lists nine kinds, and the
 * static constructor loads nine name strings from ResourceLookup once. TableNameAttribute and
 * ColumnNameAttribute take a kind, turn it into a name through SqlKeywords.nmb, and pass that name
 * to sqlite-net's TableAttribute or ColumnAttribute.
 */
using App.Core;

namespace Storage
{
    internal partial class SqlKeywords
    {
        /// <summary>
        /// Members get the implicit values 0 to 8. Inserting a member in the middle renumbers every
        /// member after it.
        /// </summary>
        internal enum ValueKind
        {
            Value0,
            Value1,
            Value2,
            Value3,
            Value4,
            Value5,
            Value6,
            Value7,
            Value8
        }

        private static readonly string value0Name;
        private static readonly string value1Name;
        private static readonly string value2Name;
        private static readonly string value3Name;
        private static readonly string value4Name;
        private static readonly string value5Name;
        private static readonly string value6Name;
        private static readonly string value7Name;
        private static readonly string value8Name;

        /// <summary>
        /// Runs before the first access to any static member, so these names are loaded before nmb
        /// is first called.
        /// </summary>
        static SqlKeywords()
        {
            value0Name = (string)ResourceLookup.aklk();
            value1Name = (string)ResourceLookup.agqz();
            value2Name = (string)ResourceLookup.akkf();
            value3Name = (string)ResourceLookup.agza();
            value4Name = (string)ResourceLookup.akkg();
            value5Name = (string)ResourceLookup.akll();
            value6Name = (string)ResourceLookup.aklm();
            value7Name = (string)ResourceLookup.akln();
            value8Name = (string)ResourceLookup.aklo();
        }
    }

    /// <summary>
    /// Attribute used to set TABLE name. 
    /// </summary>
    /// Used by SQLite
    internal class TableNameAttribute : SQLite.TableAttribute
    {
        /// <summary>
        /// Attribute arguments must be compile-time constants, and a runtime string is not one. The
        /// kind is therefore passed as an enum and turned into a name only when the attribute
        /// object is created.
        /// </summary>
        internal TableNameAttribute(SqlKeywords.ValueKind kind) : base(SqlKeywords.nmb(kind))
        {
        }
    }

    /// <summary>
    /// Attribute used to set column name. 
    /// Used by SQLite
    /// </summary>
    internal class ColumnNameAttribute : SQLite.ColumnAttribute
    {
        /// <summary>
        /// Works the same way as TableNameAttribute, but the name feeds sqlite-net's
        /// ColumnAttribute.
        /// </summary>
        internal ColumnNameAttribute(SqlKeywords.ValueKind kind) : base(SqlKeywords.nmb(kind))
        {
        }
    }
}
