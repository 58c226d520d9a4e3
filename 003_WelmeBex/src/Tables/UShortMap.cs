/*
 * Dictionary from ushort keys to ushort values, created empty.
 */
namespace Tables {
    using System.Collections.Generic;

    internal class UShortMap : Dictionary<ushort, ushort> {
        public UShortMap() {
        }
    }
}
