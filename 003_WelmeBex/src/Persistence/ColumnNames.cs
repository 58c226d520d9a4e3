/*
 * Supplies seven names, indexed by the ColumnOrdinal enum, for TableNameAttribute and
 * ColumnNameAttribute to pass to sqlite-net. All seven are loaded once from resources.
 */
namespace Persistence
{
    internal class ColumnNames
    {
        internal enum ColumnOrdinal
        {
            First,
            Second,
            Third,
            Fourth,
            Fifth,
            Sixth,
            Seventh
        }

        private static readonly string firstName;

        private static readonly string secondName;

        private static readonly string thirdName;

        private static readonly string fourthName;

        private static readonly string fifthName;

        private static readonly string sixthName;

        private static readonly string seventhName;

        /// <summary>
        /// Runs before any static member is first used, so the names are set by the time an
        /// attribute asks for one. The second to seventh lookups are the same ones RecordColumns
        /// uses; only the first lookup, akkk, differs from RecordColumns' akke.
        /// </summary>
        static ColumnNames()
        {
            firstName = (string)App.Core.ResourceLookup.akkk();
            secondName = (string)App.Core.ResourceLookup.agqz();
            thirdName = (string)App.Core.ResourceLookup.akkf();
            fourthName = (string)App.Core.ResourceLookup.agza();
            fifthName = (string)App.Core.ResourceLookup.akkg();
            sixthName = (string)App.Core.ResourceLookup.akkh();
            seventhName = (string)App.Core.ResourceLookup.akki();
        }
    }
}
