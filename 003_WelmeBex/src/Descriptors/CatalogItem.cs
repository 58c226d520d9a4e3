/*
 * Declares a catalog record that holds only an integer id and a name, and gives it a public
 * parameterless constructor.
 */
namespace Descriptors
{
    [TableMap(SqlFragments.TableKind.CatalogItem)]
    public class CatalogItem
    {
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private int id;
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private string name;

        public CatalogItem()
        {
        }
    }
}
