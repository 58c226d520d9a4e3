// Stands in for Syncfusion.Maui.ListView's SfListView (package not served here): MAUI's own
// collection view, with the selection colours the pages set.
using Microsoft.Maui.Graphics;

namespace Syncfusion.Maui.ListView
{
    public class SfListView : CollectionView
    {
        public Color? SelectionBackground { get; set; }

        public Color? SelectionForeground { get; set; }
    }
}
