/*
 * Supplies seven names, indexed by the ColumnRole enum, for TableKeyAttribute and
 * ColumnKeyAttribute to pass to sqlite-net.
 */
namespace Sync
{
    internal class RecordColumns
    {
        internal enum ColumnRole
        {
            Primary,
            Secondary,
            Tertiary,
            Quaternary,
            Quinary,
            Senary,
            Septenary
        }

        private static readonly string primaryName;

        private static readonly string secondaryName;

        private static readonly string tertiaryName;

        private static readonly string quaternaryName;

        private static readonly string quinaryName;

        private static readonly string senaryName;

        private static readonly string septenaryName;

        /// <summary>
        /// Runs once, before any static member is first used. Apart from the first name, loaded
        /// from akke, the six lookups match those in ColumnNames, so the second to seventh fields
        /// hold the same texts there and here.
        /// </summary>
        static RecordColumns()
        {
            primaryName = (string)App.Core.ResourceLookup.akke();
            secondaryName = (string)App.Core.ResourceLookup.agqz();
            tertiaryName = (string)App.Core.ResourceLookup.akkf();
            quaternaryName = (string)App.Core.ResourceLookup.agza();
            quinaryName = (string)App.Core.ResourceLookup.akkg();
            senaryName = (string)App.Core.ResourceLookup.akkh();
            septenaryName = (string)App.Core.ResourceLookup.akki();
        }
    }
}
