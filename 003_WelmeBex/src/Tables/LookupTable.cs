/*
 * Concrete table that has no members of its own beyond TableBase's cache.
 */
namespace Tables {
    internal class LookupTable : TableBase {
        public LookupTable() {
        }
    }
}
