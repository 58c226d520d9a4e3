/*
 * A sqlite-net row type whose table name is chosen through TableNameAttribute from
 * ColumnNames.ColumnOrdinal.First. It holds two integer fields and four text fields.
 */
using System.Diagnostics;

namespace Persistence
{
    /// <summary>
    /// The name is resolved only when sqlite-net reads this attribute by reflection.
    /// </summary>
    [TableName(ColumnNames.ColumnOrdinal.First)]
    public class StoredRecord : Domain.air
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int firstNumber;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string firstText;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int secondNumber;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string secondText;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string thirdText;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string fourthText;
    }
}
