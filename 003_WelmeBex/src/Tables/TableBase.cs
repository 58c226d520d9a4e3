/*
 * Base for tables, giving each table its own fresh ushort-to-ushort cache.
 */
namespace Tables {
    internal abstract class TableBase {
        protected readonly UShortMap cache = new UShortMap();

        protected TableBase() {
        }
    }
}
