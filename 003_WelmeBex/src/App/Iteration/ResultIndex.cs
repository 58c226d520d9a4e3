/*
 * Keeps two separate dictionaries keyed by parameter id: one holds a result set, the other a list
 * of integer indexes. Enumerating the index yields only the result-set pairs; the index lists are
 * never part of the enumeration.
 */
namespace App.Iteration {
    using Diagnostics;
    using System.Collections;
    using System.Collections.Generic;

    public class ResultIndex : IEnumerable<KeyValuePair<ParameterId, ResultSet>>, IEnumerable {
        private Dictionary<ParameterId, ResultSet> results;
        private Dictionary<ParameterId, List<int>> indexes;

        internal ResultIndex()
        {
            this.results = new Dictionary<ParameterId, ResultSet>();
            this.indexes = new Dictionary<ParameterId, List<int>>();
        }

        /// <summary>
        /// Both dictionaries start with the same capacity.
        /// </summary>
        internal ResultIndex(int capacity)
        {
            this.results = new Dictionary<ParameterId, ResultSet>(capacity);
            this.indexes = new Dictionary<ParameterId, List<int>>(capacity);
        }

        public IEnumerator<KeyValuePair<ParameterId, ResultSet>> GetEnumerator() => 
            this.results.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => 
            this.GetEnumerator();
    }
}
