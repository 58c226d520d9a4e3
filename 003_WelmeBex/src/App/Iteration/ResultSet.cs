/*
 * Collects registry entries without duplicates in a hash set and exposes them only through
 * enumeration. The hash set does not fix the order in which entries come back.
 */
namespace App.Iteration {
    using System.Collections;
    using System.Collections.Generic;

    public class ResultSet : IEnumerable<RegistryEntry>, IEnumerable {
        private readonly HashSet<RegistryEntry> entries = new HashSet<RegistryEntry>();

        public ResultSet() {
        }

        public IEnumerator<RegistryEntry> GetEnumerator() => 
            this.entries.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => 
            this.GetEnumerator();
    }
}
