/*
 * Keeps, for each module, the read-only list of its codings, along with the list of modules; the
 * indexer throws KeyNotFoundException for a module it does not hold.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace WelmeBex.OBD2.Enhanced
{
    public class EnhancedCodingsByModule
    {
        private readonly Dictionary<EnhancedModule, ReadOnlyCollection<EnhancedCoding>> codingsByModule;

        public List<EnhancedModule> Modules { get; }

        public ReadOnlyCollection<EnhancedCoding> this[EnhancedModule module] => codingsByModule[module];
    }
}
