/*
 * Holds one table's definition: the FormattedValue it was built for, the TableMapping behind it,
 * and the column and relation lists given to the internal constructor. The lists are exposed
 * unchanged through adhy and adhx.
 */
using System.Collections.Generic;
using System.Diagnostics;

using Packaging;

namespace Domain
{
    public class TableDefinition
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private IList<ColumnMapping> columns;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private List<RelationMember> relations;

        private readonly TableMapping mapping;

        private readonly FormattedValue formattedValue;

        private IList<KeyMapping> keys;

        /// <summary>
        /// Starts empty for every instance.
        /// </summary>
        private readonly Dictionary<string, object> properties = new Dictionary<string, object>();

        public IList<ColumnMapping> adhy => columns;

        public List<RelationMember> adhx => relations;

        /// <summary>
        /// Keeps the caller's list references rather than copies, so later changes the caller makes
        /// to those lists show through adhy and adhx.
        /// </summary>
        internal TableDefinition(FormattedValue value, TableMapping tableMapping, IList<ColumnMapping> columnList, List<RelationMember> relationList)
        {
            formattedValue = value;
            mapping = tableMapping;
            columns = columnList;
            relations = relationList;
        }
    }
}
